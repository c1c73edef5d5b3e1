/*
 * Follows a target each LateUpdate, sitting behind and above it along the target's own axes,
 * facing it, then tilted by modifyAngle.
 */
using UnityEngine;

public class TrackBuildRCamera : MonoBehaviour {
	// DESCRIPTION: Camera Class for the TrackBuild.<br/>
	
	[SerializeField] private Transform target;

	[SerializeField] private float distance = 4.5f;
	[SerializeField] private float height = 2.0f;
	
	[SerializeField] private Vector3 modifyAngle = Vector3.zero;
	
	void LateUpdate () {
		
		if(target != null) {
		
			// Example: with the target at the origin facing +Z with up +Y, the defaults give (0,
			// 2, -4.5).
			Vector3 finalPos = target.position - (target.forward * distance) + (target.up * height);
			
			Vector3 look = target.position - finalPos;
			Quaternion rot = Quaternion.LookRotation(look, target.up);
			
			Quaternion angles = Quaternion.Euler(modifyAngle);
	
			transform.position = finalPos;
			transform.rotation = rot * angles;
		}
	}
}
