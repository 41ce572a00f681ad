/*
 * Shows a bottom-centered smart banner ad on start, then refreshes it every 30 seconds, the first
 * after 28.
 */
using UnityEngine;

[System.Serializable]
public class admobbanner : MonoBehaviour {
	
	public void Start () {
		AdMobAndroid.init("YOUR_ADMOB_AD_UNIT_ID");
		AdMobAndroid.createBanner(AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter);
		InvokeRepeating("Refresh", 28, 30);
	}
	
	public void Refresh () {
		AdMobAndroid.refreshAd();
	}
}
