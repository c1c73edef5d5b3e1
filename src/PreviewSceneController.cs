using UnityEngine;

public class PreviewSceneController : MonoBehaviour {
	public string[] levels;

	private Transform levelLabelT;
	private Transform loadingLabelT;
	private int currentLevel;

	//wait for to load next level when ads is not finish
	public float waitForAds = 5f;

	void OnEnable()
	{
		ChartboostSDK.Chartboost.didCloseInterstitial += didCloseInterstitial;
		ChartboostSDK.Chartboost.didDisplayInterstitial += didDisplayInterstitial;
	}
	
	void OnDisable()
	{
		ChartboostSDK.Chartboost.didCloseInterstitial -= didCloseInterstitial;
		ChartboostSDK.Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
	}

	// Use this for initialization
	void Start () {
		InitGO();

		if(PlayerPrefs.HasKey("playerLevel")) {
			currentLevel = PlayerPrefs.GetInt("playerLevel");
		} 

		if(levelLabelT){
			// Levels are stored from 0, so the label shows the stored value plus 1.
			levelLabelT.gameObject.GetComponent<GUIText>().text = "LEVEL " + (currentLevel + 1);
		}
		
		// Past the last playable entry, progress is clamped to levels.Length - 2 and the screen
		// shows "Coming Soon"; the last entry is the one loaded.
		if(currentLevel >= levels.Length-1) {
			PlayerPrefs.SetInt("playerLevel", (levels.Length - 2));
			currentLevel = levels.Length - 1;

			if(loadingLabelT) {
				loadingLabelT.gameObject.GetComponent<GUIText>().text = "Coming Soon ...";
			}
		}

		ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
		// Loads the game after waitForAds seconds even if no ad appears.
		Invoke("LoadGame", waitForAds);
	}

	private void InitGO()
	{
		try {
			levelLabelT = GameObject.Find("LevelLabel").transform;
		} catch {
			Debug.LogWarning("GameObject LevelLabel not found. This is NO GOOD !");
		}

		try {
			loadingLabelT = GameObject.Find("LoadingLabel").transform;
		} catch {
			Debug.LogWarning("GameObject LoadingLabel not found. This is NO GOOD !");
		}
	}

	void LoadGame ()
	{
		// currentLevel must be a valid index into levels.
		Application.LoadLevel(levels[currentLevel]);
	}

	void didCloseInterstitial(ChartboostSDK.CBLocation location)
	{
		// When the ad is closed, the wait starts again before the level loads.
		Invoke("LoadGame", waitForAds);
	}
	
	void didDisplayInterstitial(ChartboostSDK.CBLocation location)
	{
		// While an ad is on screen, the pending load is cancelled.
		CancelInvoke("LoadGame");
	}
}
