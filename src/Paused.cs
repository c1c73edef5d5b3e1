/*
 * Toggles a pause menu made of this object's children. Start hides the children. Escape or
 * SetPause pauses after a 0.25 s Invoke, which shows an interstitial and the children, hides both
 * pedal textures, pauses audio and sets timeScale to 0. Calling SetPause while paused undoes all
 * of that at once.
 */
using UnityEngine;

public class Paused : MonoBehaviour {

	public bool paused;

	private Transform carAcceleratorT;
	private Transform carBrakePedalT;

	void Start () {
		foreach (Transform child in transform)
		{
			child.gameObject.SetActive(false);
		}

		InitGO();
	}

	private void InitGO()
	{
		try {
			carAcceleratorT = GameObject.Find("CarAccelerator").transform;
		} catch {
			Debug.LogWarning("GameObject CarAccelerator not found. This is NO GOOD !");
		}
		
		try {
			carBrakePedalT = GameObject.Find("CarBrakePedal").transform;
		} catch {
			Debug.LogWarning("GameObject CarBrakePedal not found. This is NO GOOD !");
		}
	}

	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape)) {
			SetPause();
		}
	}

	void Pause () {
		ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
		foreach (Transform child in transform)
		{
			child.gameObject.SetActive(true);
		}

		if(carAcceleratorT) {
			carAcceleratorT.gameObject.guiTexture.enabled = false;
		}
		
		if(carBrakePedalT) {
			carBrakePedalT.gameObject.guiTexture.enabled = false;
		}

		AudioListener.pause = true;
		Time.timeScale = 0f;
		paused = true;
	}
	
	public void SetPause ()
	{
		if(!paused) {
			// The paused flag stays false until Pause actually runs, so each call made within the
			// 0.25 s delay schedules another Pause.
			Invoke("Pause", 0.25f);
		} else {
			foreach (Transform child in transform)
			{
				child.gameObject.SetActive(false);
			}

			if(carAcceleratorT) {
				carAcceleratorT.gameObject.guiTexture.enabled = true;
			}
			
			if(carBrakePedalT) {
				carBrakePedalT.gameObject.guiTexture.enabled = true;
			}

			AudioListener.pause = false;
			Time.timeScale = 1;
			paused = false;
		}
	}
}
