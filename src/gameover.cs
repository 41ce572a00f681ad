/*
 * Shows the final and best scores, plays audio unless muted, and routes taps to replay, the menu
 * or share pages.
 */
using UnityEngine;

[System.Serializable]
public class gameover : MonoBehaviour {
	
	private Ray ray;
	private RaycastHit rayCastHit;
	public TextMesh Score;
	public TextMesh HighScore;
	public int i;

	public void Start () {
	// A Music value of 1 means muted; the options screen toggles it, and an unset key reads as 0,
	// so sound is on by default.
	if (PlayerPrefs.GetInt("Music") != 1){	
	audio.Play();
	}
	}
	
	public void Update () {
	if (Input.GetKeyDown(KeyCode.Escape))
	{		
	AdMobAndroid.destroyBanner();
	Application.LoadLevel("menu");
	}
	
	// Both values are written by the player car's collision handler just before this scene loads.
	Score.text = "Score: " + PlayerPrefs.GetInt("CurrentScore");
	HighScore.text = "High score: "+ PlayerPrefs.GetInt("TopScore");
	if (Input.GetMouseButtonDown(0))
	{
	ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out rayCastHit))
		{	
		if(rayCastHit.transform.name == "playagain")
		{	
		AdMobAndroid.destroyBanner();
		Application.LoadLevel("gameScene");
		}
		
		if(rayCastHit.transform.name == "menu")
		{	
		AdMobAndroid.destroyBanner();
		rate();
		}
		
		if(rayCastHit.transform.name == "facebook")
		{ 
		Application.OpenURL("https://www.facebook.com/plugins/like.php?href=https://play.google.com/store/apps/details?id=com.belrotix.pixel.kart");
		}
		
		if(rayCastHit.transform.name == "google") 
		{ 
		Application.OpenURL("https://plus.google.com/share?url=https://play.google.com/store/apps/details?id=com.belrotix.pixel.kart");
		}
		
		if(rayCastHit.transform.name == "twitter")
		{		
		Application.OpenURL("https://twitter.com/intent/tweet?original_referer=Belrotix&text=Pixel Kart drag race&url=https://play.google.com/store/apps/details?id=com.belrotix.pixel.kart");
		}
		
		}
	}
	}
	
	public void rate () {
		// Random.Range with integers excludes the upper bound, so i is 1 to 5 and the rate screen
		// shows on about one menu return in five, until rating sets the rate key to 1.
		i = Random.Range(1,6);
		if ((i == 2) && (PlayerPrefs.GetInt("rate") != 1)){
		Application.LoadLevel("rate");
		}
		else
		{
		Application.LoadLevel("menu");
		}
	}
}
