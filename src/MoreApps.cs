/*
 * Button that shows an ad through the UnityAdis component on this same object, then shows
 * Chartboost's more-apps page.
 */
using UnityEngine;

public class MoreApps : Button1 {
	
	private UnityAdis unityAds;

	void Awake () {
		unityAds = GetComponent<UnityAdis>();
	}

	public override void ButtonClick ()
	{
		unityAds.ShowUnityAdis();
		ChartboostSDK.Chartboost.showMoreApps (ChartboostSDK.CBLocation.Default);
	}
}
