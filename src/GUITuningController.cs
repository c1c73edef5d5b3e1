using UnityEngine;
using UnityEngine.UI;

public class GUITuningController : MonoBehaviour {
	// BumperBtn, WheelBtn, GlushakBtn, SpoilerBtn and LowRideBtn
	public GameObject[] tuningButtons;
	// one slot a part of the chosen category
	public Image[] stuffIcons;

	public void Reset () {
		SetButtons(false);
		SetStuffCount(0);
	}

	public void EnableTuningElements () {
		SetButtons(true);
	}

	public void SetStuffCount (int count) {
		for (int i = 0; i < stuffIcons.Length; i++)
		{
			stuffIcons[i].gameObject.SetActive(i < count);
		}
	}

	public void SetStuffIcon (int index, Sprite icon) {
		stuffIcons[index].sprite = icon;
	}

	void SetButtons (bool show) {
		foreach (GameObject button in tuningButtons)
		{
			button.SetActive(show);
		}
	}
}
