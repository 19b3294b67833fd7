// Stand-in for the ad plug-in's interstitial component, an ad service that is not rebuilt here: it
// logs that the interstitial was shown and reaches no ad network.
using UnityEngine;

public class AdmobVNTIS_Interstitial : MonoBehaviour {

	public void showInterstitial () {
		Debug.Log("ad: interstitial shown");
	}
}
