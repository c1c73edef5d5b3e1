/*
 * Runs a start countdown on this object's GUIText. Start activates every object tagged StopBox and
 * sets both pedal axes to 0. Update counts down from count using time since the level loaded. When
 * the count ends, it starts the Timer, sets the accelerator axis to 1 and the brake axis to -1,
 * and deactivates the StopBoxes. It then hides the text after disableTextTime seconds.
 */
using UnityEngine;

public class Countdown : MonoBehaviour {

	GameObject[] stopBox;

	public float count = 4;
	public string GoText = "GO !!!";
	public float disableTextTime = 2;

	private float timeLeft;
	private bool stopTimer;
	private Transform carAcceleratorT;
	private Transform carBrakePedalT;
	private Transform timerT;
	// Use this for initialization
	void Start () {
		InitGO();

		for (int i = 0; i < stopBox.Length; i++)
		{
			stopBox[i].SetActive(true);
		}

		if(carAcceleratorT) {
			carAcceleratorT.gameObject.GetComponent<AxisTouchButton>().axisValue = 0;
		}

		if(carBrakePedalT) {
			carBrakePedalT.gameObject.GetComponent<AxisTouchButton>().axisValue = 0;
		}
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
		
		try {
			timerT = GameObject.Find("Timer").transform;
		} catch {
			Debug.LogWarning("GameObject Timer not found. This is NO GOOD !");
		}
		
		try {
			stopBox = GameObject.FindGameObjectsWithTag("StopBox");
		} catch {
			Debug.LogWarning("GameObject StopBox not found. This is NO GOOD !");
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!stopTimer)
		{
			// With count 4, the "0" format rounds timeLeft to show 4, 3, 2 and 1 until it drops to
			// 0.5 or below, about 3.5 s after load.
			timeLeft = count - Time.timeSinceLevelLoad; 
			if(timeLeft > .5f) {
				guiText.text = timeLeft.ToString("0");
			} else {
				guiText.text = GoText;

				// Latches so the GO branch, with its timer start, pedal changes and Invoke, runs
				// only once.
				stopTimer = true;

				if(timerT) {
					timerT.gameObject.GetComponent<Timer>().StartTimer();
				}

				if(carAcceleratorT) {
					carAcceleratorT.gameObject.GetComponent<AxisTouchButton>().axisValue = 1;
				}
				
				if(carBrakePedalT) {
					carBrakePedalT.gameObject.GetComponent<AxisTouchButton>().axisValue = -1;
				}

				for (int i = 0; i < stopBox.Length; i++)
				{
					stopBox[i].SetActive(false);
				}

				Invoke("DisableText", disableTextTime);
			}
		}	 
	}

	void DisableText ()
	{
		guiText.enabled = false;	
	}
}
