using UnityEngine;

public class ButtonFinish : Button1 {
	// the preview scene, which picks the next level from playerLevel
	public string levelName;

	private State state;

	void Start () {
		// Hidden until the race ends.
		guiTexture.enabled = false;
	}

	public void SetState (State _state) {
		state = _state;
		guiTexture.enabled = true;
	}

	public override void ButtonClick () {
		if(state == State.Next) {
			Application.LoadLevel(levelName);
		} else {
			// Plays the same level again.
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
}
