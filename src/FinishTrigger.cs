/*
 * Ends a run when the car enters this trigger after every checkpoint has been marked.
 * CheckpointTrigger objects call SetCheckPointState, which marks a checkpoint only when the one
 * before it is already marked, so checkpoints must be passed in index order. At the finish, a
 * positive Timer time is saved, the win labels show for five seconds, playerLevel is incremented
 * and ButtonFinish is set to Next. Otherwise ButtonFinish is set to Restart.
 */
using UnityEngine;
using System.Collections;

public class FinishTrigger : MonoBehaviour {
	public bool[] checkpoint;

	private Transform timerT;
	private Timer timer;
	private Transform winLabelT;
	private Transform newCarT;
	private Transform btnFinishT;

	// Use this for initialization
	void Start () 
	{
		InitGO();

		if(timerT) {
			timer = timerT.gameObject.GetComponent<Timer>();
		} 
	}

	private void InitGO()
	{
		try {
			timerT = GameObject.Find("Timer").transform;
		} catch {
			Debug.LogWarning("GameObject Timer not found. This is NO GOOD !");
		}

		try {
			winLabelT = GameObject.Find("YouWinLabel").transform;
		} catch {
			Debug.LogWarning("GameObject YouWinLabel not found. This is NO GOOD !");
		}

		try {
			newCarT = GameObject.Find("NewCarLabel").transform;
		} catch {
			Debug.LogWarning("GameObject NewCarLabel not found. This is NO GOOD !");
		}

		try {
			btnFinishT = GameObject.Find("ButtonFinish").transform;
		} catch {
			Debug.LogWarning("GameObject ButtonFinish not found. This is NO GOOD !");
		}
	}

	private void OnTriggerEnter(Collider other) {
		if(other.tag == "CarCollider" && AllCheckPointsChecked()) {
			if(timer && timer.GetTime() > 0) {
				timer.SaveTime();

				StartCoroutine("ShowWinLabels");

				if(btnFinishT) {
					btnFinishT.GetComponent<ButtonFinish>().SetState(State.Next);
				}
			} else {
				if(btnFinishT) {
					btnFinishT.GetComponent<ButtonFinish>().SetState(State.Restart);
				}
			}
		}
	}

	IEnumerator ShowWinLabels ()
	{
		int curLevel = 0;

		if(winLabelT) {
			winLabelT.guiText.enabled = true;
		}

		if(PlayerPrefs.HasKey("playerLevel")) {
			curLevel = PlayerPrefs.GetInt("playerLevel");
		} 
		// A missing key counts as 0, so the first win stores 1; NewCarLabel is shown only in that
		// case.
		PlayerPrefs.SetInt("playerLevel", ++curLevel);

		if(curLevel == 1 && newCarT) {
			newCarT.guiText.enabled = true;
		}

		yield return new WaitForSeconds(5);

		if(winLabelT) {
			winLabelT.guiText.enabled = false;
		}

		if(curLevel == 1 && newCarT) {
			newCarT.guiText.enabled = false;
		}
	}

	private bool AllCheckPointsChecked()
	{
		bool result = false;
		int val = 0;
		foreach (bool element in checkpoint)
		{
			if(element) {
				++val;
			}
		}
		// An empty checkpoint array counts as all checked, so the finish then accepts the car
		// straight away.
		if(val == checkpoint.Length) {
			result = true;
		}

		return result;
	}

	public void SetCheckPointState(int _id)
	{
		// Negative or out-of-range ids are ignored, and so is an id whose previous checkpoint is
		// unset; for example, id 2 does nothing while checkpoint 1 is still false.
		if(_id == 0) {
			checkpoint[_id] = true;
		} else if( _id > 0 && _id < checkpoint.Length) {
			if(checkpoint[_id-1]) {
				checkpoint[_id] = true;
			} else {
				return;
			}
		}
	}
}
