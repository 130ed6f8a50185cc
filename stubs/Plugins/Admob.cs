// Stand-in for the AdMob interstitial plug-in, an ad service that is not rebuilt: showing an ad prints a line.
using UnityEngine;

public class AdmobVNTIS_Interstitial {
	public void showInterstitial() {
		Debug.Log("AdMob interstitial shown");
	}
}
