/*
 * Keeps one ad object alive across scene loads. It caches an interstitial when it starts, and on
 * each later level load it caches one again and shows one.
 */
using UnityEngine;

public class Chartboostpersistent : MonoBehaviour {
	
	public string chartboostAppID = "YOUR_CHARTBOOST_APP_ID";
	public string chartboostAppSignature = "YOUR_CHARTBOOST_APP_SIGNATURE";
	
	void Start () {
		DontDestroyOnLoad(gameObject);
		
		ChartboostSDK.Chartboost.cacheInterstitial(null);
	}
	void OnLevelWasLoaded(int level){
		ChartboostSDK.Chartboost.cacheInterstitial(null);
		showAds ();
	}
	public static void showAds(){
		Debug.Log ("Showing ad");
		ChartboostSDK.Chartboost.showInterstitial(null);
	}
}
