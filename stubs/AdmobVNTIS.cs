// Stand-in for the ad plug-in's banner component, an ad service that is not rebuilt here: it logs
// that the banner was shown and reaches no ad network.
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour {

	public void showBanner () {
		Debug.Log("ad: banner shown");
	}
}
