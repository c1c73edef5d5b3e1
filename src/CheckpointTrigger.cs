/*
 * When a collider tagged CarCollider enters, reports this checkpoint's id to the FinishTrigger on
 * the scene object named Finish, which is looked up once in Start.
 */
using UnityEngine;

public class CheckpointTrigger : MonoBehaviour {
	public int id;
	private Transform finishT;
	// Use this for initialization
	void Start () {
		InitGO();
	}

	private void InitGO()
	{
		try {
			finishT = GameObject.Find("Finish").transform;
		} catch {
			Debug.LogWarning("GameObject Finish not found. This is NO GOOD !");
		}
	}

	private void OnTriggerEnter(Collider other) {
        if (other.tag == "CarCollider") {
			if(finishT) {
				finishT.gameObject.GetComponent<FinishTrigger>().SetCheckPointState(id);
			}
        }
    }
}
