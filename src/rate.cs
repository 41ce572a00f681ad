/*
 * Rating prompt: Escape or menu destroys the banner and returns to the menu; rate stores rate = 1,
 * opens the store page and returns too.
 */
using UnityEngine;

[System.Serializable]
public class rate : MonoBehaviour {

  private Ray ray;
  private RaycastHit rayCastHit;
  
	public void Update () {
	if (Input.GetKeyDown(KeyCode.Escape))
	{		
	AdMobAndroid.destroyBanner();
	Application.LoadLevel("menu");
	}
  
  if (Input.GetMouseButtonDown(0))
	{
	ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out rayCastHit))
		{
			if(rayCastHit.transform.name == "menu")
			{	
			AdMobAndroid.destroyBanner();
			Application.LoadLevel("menu");
			}
			
			if(rayCastHit.transform.name == "rate")
			{	
			// With rate set to 1, the game-over screen never sends the player here again.
			PlayerPrefs.SetInt("rate", 1);
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.belrotix.pixel.kart");
			Application.LoadLevel("menu");
			}
			
		}
	}
	}
}
