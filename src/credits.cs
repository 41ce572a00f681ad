/*
 * Runs the credits screen: Escape or tapping the object named back destroys the banner and returns
 * to the menu scene, while other named objects open external pages.
 */
using UnityEngine;

[System.Serializable]
public class credits : MonoBehaviour {

	private Ray ray;
	private RaycastHit rayCastHit;

	public void Start () {
	}
	
	public void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{		
		AdMobAndroid.destroyBanner();
		Application.LoadLevel("menu");
		}
		
		// A tap casts a ray from the main camera through the pointer and acts on the name of the
		// first collider hit; names are compared exactly, so renaming a scene object stops its
		// button from responding.
		if(Input.GetMouseButtonDown(0)){
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out rayCastHit)){
				if(rayCastHit.transform.name == "back")
				{ 
				AdMobAndroid.destroyBanner();
				Application.LoadLevel("menu"); 
				}
				if(rayCastHit.transform.name == "music")
				{ 
				Application.OpenURL("https://www.assetstore.unity3d.com/#/content/13983");
				}
				
				if(rayCastHit.transform.name == "facebook")
				{ 
				Application.OpenURL("https://www.facebook.com/plugins/like.php?href=https://play.google.com/store/apps/details?id=com.wellenex.endless.formula.race");
				}
				
				if(rayCastHit.transform.name == "google") 
				{ 
				Application.OpenURL("https://plus.google.com/share?url=https://play.google.com/store/apps/details?id=com.wellenex.endless.formula.race");
				}
				
				if(rayCastHit.transform.name == "twitter")
				{ 
				Application.OpenURL("https://twitter.com/intent/tweet?original_referer=wellenex&text=Endless Formula drag race&url=https://play.google.com/store/apps/details?id=com.wellenex.endless.formula.race");
				}
				
			}
		}
	}
}
