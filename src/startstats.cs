/*
 * Counts the run's score and speeds the game up, after setting up the interstitial ad and starting
 * music unless muted.
 */
using UnityEngine;

[System.Serializable]
public class startstats : MonoBehaviour {
	
	public TextMesh score;
	
	public void Update () {
	score.text = "Score: " + PlayerPrefs.GetInt("TempScore") + " meters";
	}
	
	public void Start () {
	string appId = "YOUR_CHARTBOOST_APP_ID";
	string appSignature = "YOUR_CHARTBOOST_APP_SIGNATURE";
	ChartboostAndroid.init(appId, appSignature, true);
	ChartboostAndroid.cacheInterstitial("ItemStore");
	
	if (PlayerPrefs.GetInt("Music") != 1){		
	audio.Play();
	}
	// Time scale carries across scene loads, so it is reset here; ten game seconds later it is 1 +
	// 100 × 0.002 = 1.2.
	Time.timeScale = 1;
	InvokeRepeating ("velocity", 0f, 0.1f);
	PlayerPrefs.SetInt("TempScore", 0);
	InvokeRepeating ("Score", 0f, 0.05f);
	}
	
	public void velocity () {
	Time.timeScale += 0.002f;
	}
	
	public void Score () {
	PlayerPrefs.SetInt("TempScore", PlayerPrefs.GetInt("TempScore") + 1);
	}
}
