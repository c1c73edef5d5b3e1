using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdis : MonoBehaviour {
	
	public string GameId = string.Empty;
	public bool initUnityAds = false;
	public bool showAdsImmediately = false;
	public bool exitFromGameAfterShow= false;
	//wait at start for an ad to be ready, as Initialize works in the background
	public float waitForReady = 5f;
	
	[System.NonSerialized]
	public bool initIsReady = false;

	void Start () {
		   
		   	// Initialize UnityAds
		   if(initUnityAds) {
			   Advertisement.Initialize (GameId, false);
			   // Means only that Initialize was called; showing still checks isReady.
			   initIsReady = true;
			   }
		   
		   // Show ads Immediately, once an ad is ready or waitForReady has passed
		   if(showAdsImmediately) StartCoroutine("ShowWhenReady");
	     }	

	IEnumerator ShowWhenReady () {
		float giveUpTime = Time.time + waitForReady;
		while(!Advertisement.isReady() && Time.time < giveUpTime) yield return null;
		ShowUnityAdis();
		}



	public void ShowUnityAdis () {
		
		if(exitFromGameAfterShow){
		
				  if(Advertisement.isReady()){
					  Advertisement.Show();
					  // Quits one second after Show is called, or at once when no ad is ready.
					  Invoke("Exit", 1f);
					  }else Exit();
		}else {
				 if(Advertisement.isReady()){
					 Advertisement.Show();
					 }
		   }
		}


	void Exit () {
		Application.Quit();
		}
		
}    
