using UnityEngine;

public class ExitByEscBtn : MonoBehaviour {
	public string levelName = "ads";

	// Update is called once per frame
	void Update () {
		// On Android, Escape is the back button.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel(levelName);
		}
	}
}
