using UnityEngine;

public class GameAds : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// An interstitial ad is shown as soon as this scene starts.
		ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
	}
}
