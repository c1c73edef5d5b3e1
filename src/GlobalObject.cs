/*
 * Keeps a single instance across scene loads; any later copy destroys its own GameObject in Awake.
 */
using UnityEngine;

public class GlobalObject : MonoBehaviour {
	// static reference! 
	public static GlobalObject Instance { get; private set; }

	public bool isShowAdcolony = false;

	void Awake() {
		if (Instance) {
			DestroyImmediate(gameObject);
		} else {
			DontDestroyOnLoad(gameObject);
			Instance = this; // setup the static ref
		}
	}
}
