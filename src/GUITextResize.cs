/*
 * Scales the GUIText font size by Screen.height/basicHeight; for example, size 20 designed at 480
 * becomes 40 at 960.
 */
using UnityEngine;

public class GUITextResize : MonoBehaviour 
{
	public int basicHeight = 480;//your originally design Height

	void Awake () 
	{
		if(guiText) {
			float ratio = (float)guiText.fontSize / (float)basicHeight;
			int size = Mathf.RoundToInt(Screen.height * ratio);
			guiText.fontSize = size;
		}
	}
}
