// Stand-in for the game's AdMob script (Google Mobile Ads), which is not rebuilt: no ad is
// requested; showing an interstitial is logged.
using UnityEngine;

public class GoogleMobileAdsDemoScriptCustom : MonoBehaviour {
	public static GoogleMobileAdsDemoScriptCustom InstanceAdmob;

	void Awake () {
		InstanceAdmob = this;
	}

	public void ShowInterstitial () { Debug.Log("Ad: interstitial shown"); }
}
