/*
 * Button that unpauses audio and sets timeScale back to 1 before loading the scene named
 * levelName, or warns when the name is empty.
 */
using UnityEngine;

public class LoadLevel : Button1 {
	public string levelName;
	
	public override void ButtonClick ()
	{
		AudioListener.pause = false;
		Time.timeScale = 1;
		if(levelName != null && !levelName.Equals(string.Empty)) {
			Application.LoadLevel(levelName);
		} else {
			Debug.LogWarning("Level Scene not setup");
		}
	}
}
