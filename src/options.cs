/*
 * Lets the player toggle music, colouring the soundS object green for on and red for off, and
 * returns to the menu on Escape or back.
 */
using UnityEngine;

[System.Serializable]
public class options : MonoBehaviour {

  private Ray ray;
  private RaycastHit rayCastHit;
  public GameObject soundS;
  
	public void Update () {
	if (Input.GetKeyDown(KeyCode.Escape))
	{		
	AdMobAndroid.destroyBanner();
	Application.LoadLevel("menu");
	}
	
	if(PlayerPrefs.GetInt("Music") != 1){	
	soundS.renderer.material.color = Color.green;	
	} else if(PlayerPrefs.GetInt("Music") == 1){	
	soundS.renderer.material.color = Color.red;	
	}
  
	if (Input.GetMouseButtonDown(0))
	{
	ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out rayCastHit))
		{	
		if(rayCastHit.transform.name == "back")
		{	
		AdMobAndroid.destroyBanner();
		Application.LoadLevel("menu");
		}
		if(rayCastHit.transform.name == "music")
		{
			// Any value other than 1, including an unset key, counts as on, so the first tap mutes
			// by storing 1.
			if(PlayerPrefs.GetInt("Music") != 1){
			PlayerPrefs.SetInt("Music", 1);	
			}
			else {
			PlayerPrefs.SetInt("Music", 0);	
			}
		}
		
		}
	}
	}
}
