// Stand-in for AxisTouchButton, the touch pedal of Unity's input samples: only the axis value
// that the countdown sets.
using UnityEngine;

public class AxisTouchButton : MonoBehaviour {
	public float axisValue;
}
