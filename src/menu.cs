/*
 * Main menu: Escape quits the app, taps on named objects load the game, options or credits scenes,
 * or open share pages; music plays unless the Music setting is 1.
 */
using UnityEngine;

[System.Serializable]
public class menu : MonoBehaviour {
  
  private Ray ray;
  private RaycastHit rayCastHit;
  
	public void Start () {
	if (PlayerPrefs.GetInt("Music") != 1){	
	audio.Play();
	}
	}
	
	public void Update () {
	if (Input.GetKeyDown(KeyCode.Escape))
	{
	Application.Quit();
	}
  
	if (Input.GetMouseButtonDown(0))
	{
	// The first collider under the pointer decides the action by exact object name, so each button
	// needs a collider and its expected name.
	ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out rayCastHit))
		{	
		if(rayCastHit.transform.name == "play")
		{	
		// The banner is destroyed before each scene change, while opening a share page leaves it
		// showing.
		AdMobAndroid.destroyBanner();
		Application.LoadLevel("gamescene");
		}
		
		if(rayCastHit.transform.name == "Options")
		{	
		AdMobAndroid.destroyBanner();
		Application.LoadLevel("options");
		}
		
		if(rayCastHit.transform.name == "Credits")
		{	
		AdMobAndroid.destroyBanner();
		Application.LoadLevel("credits");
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
		Application.OpenURL("https://twitter.com/intent/tweet?original_referer=wellenex&text=Pixel kart drag race&url=https://play.google.com/store/apps/details?id=com.belrotix.pixel.kart");
		}
			
		}
	}
	}
}
