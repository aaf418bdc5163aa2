/*
 * Initialises the ad service on Android and iOS only. ShowAd shows a ready ad only while the
 * shared counter addtime is even, then increments the counter, so from an even start every other
 * call shows one.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class PinAds : MonoBehaviour {
	void Start () {
		if (Application.platform == RuntimePlatform.Android){
			Advertisement.Initialize ("YOUR_ANDROID_GAME_ID");
		}else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			Advertisement.Initialize ("YOUR_IOS_GAME_ID");
		}
	}
	
	public  void ShowAd () {
		if(master.addtime%2==0){
			if (Advertisement.IsReady ()) Advertisement.Show ();
		}
		master.addtime++;
	}
}
