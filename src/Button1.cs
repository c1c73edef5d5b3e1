using UnityEngine;

public abstract class Button1 : MonoBehaviour {

	// A touch or click on the button's GUITexture.
	void OnMouseDown () {
		ButtonClick();
	}

	public abstract void ButtonClick ();
}
