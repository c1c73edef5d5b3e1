// Stand-in for the Unity engine (UnityEngine): its scene objects and components, with only the
// members that the game's scripts, the example and the tests call. Written from those callers;
// Engine.cs holds the frame loop that Unity's player runs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name = "";
		internal bool destroyed;

		// A destroyed object is false in a condition, as in Unity.
		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		/// <summary>
		/// Destruction happens at once in this stub, unlike Unity, which defers Destroy to the end
		/// of the current frame.
		/// </summary>
		public static void Destroy (Object obj) { DestroyImmediate(obj); }

		public static void DestroyImmediate (Object obj) {
			// Only a GameObject can be destroyed here: passing a component throws
			// InvalidCastException, whereas Unity removes just that component.
			GameObject go = (GameObject)obj;
			if(!go) return;
			if(go.activeInHierarchy) go.Notify(false);
			go.transform.parent = null;
			go.Kill();
		}

		public static void DontDestroyOnLoad (Object target) { ((GameObject)target).persistent = true; }

		/// <summary>
		/// Only a GameObject can be cloned here: any other Object throws InvalidCastException,
		/// whereas Unity also clones components and assets.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if(copy.activeSelf) copy.Notify(true);
			return copy;
		}

		internal Object Clone () { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; private set; }
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			activeSelf = true;
			Engine.objects.Add(this);
		}

		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		// Both finds see active objects only.
		public static GameObject Find (string name) {
			// This matches the whole name only, whereas Unity's Find also accepts a
			// slash-separated path through the hierarchy.
			return Engine.objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) if(c is T) return (T)c;
			return null;
		}

		// Awake, then OnEnable, run at once on an active object; an inactive one runs them when it is activated.
		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if(c is Behaviour b && activeInHierarchy) b.Wake();
			return c;
		}

		// Calls the named method, private or public, on every script of this object (clicks, triggers).
		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToArray()) if(c is MonoBehaviour) Engine.Send(c, methodName, value);
		}

		public void SetActive (bool value) {
			if(value == activeSelf) return;
			bool parentActive = transform.parent == null || transform.parent.gameObject.activeInHierarchy;
			activeSelf = value;
			if(parentActive) Notify(value);
		}

		// Wakes (on) or disables (off) the behaviours of this object and of its active children.
		internal void Notify (bool on) {
			foreach (Component c in components.ToArray()) {
				if(!(c is Behaviour b)) continue;
				if(on) b.Wake();
				else if(b.enabled) Engine.Send(b, "OnDisable");
			}
			foreach (Transform child in transform) if(child.gameObject.activeSelf) child.gameObject.Notify(on);
		}

		internal void Kill () {
			destroyed = true;
			Engine.objects.Remove(this);
			foreach (Component c in components) c.destroyed = true;
			foreach (Transform child in transform) child.gameObject.Kill();
		}

		internal GameObject Copy (Transform parent) {
			GameObject go = new GameObject(name);
			go.tag = tag;
			go.activeSelf = activeSelf;
			go.transform.parent = parent;
			go.transform.position = transform.position;
			go.transform.rotation = transform.rotation;
			go.transform.localScale = transform.localScale;
			foreach (Component c in components) {
				if(c is Transform) continue;
				Component copy = (Component)c.Clone();
				copy.gameObject = go;
				if(copy is Behaviour b) b.awake = b.started = false;
				go.components.Add(copy);
			}
			foreach (Transform child in transform) child.gameObject.Copy(go.transform);
			return go;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}

	// Keeps world position and rotation as set: children do not follow their parent.
	public class Transform : Component, IEnumerable {
		readonly List<Transform> children = new List<Transform>();
		Transform parentT;
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }

		public Transform parent {
			get { return parentT; }
			set {
				if(parentT != null) parentT.children.Remove(this);
				parentT = value;
				if(value != null) value.children.Add(this);
			}
		}

		public Transform FindChild (string childName) { return children.Find(c => c.gameObject.name == childName); }

		public IEnumerator GetEnumerator () { return children.ToArray().GetEnumerator(); }
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		internal bool awake, started;

		public bool enabled {
			get { return isEnabled; }
			set {
				if(value == isEnabled) return;
				isEnabled = value;
				if(awake && gameObject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}

		internal void Wake () {
			if(!awake) {
				awake = true;
				Engine.Send(this, "Awake");
			}
			if(isEnabled && !destroyed) Engine.Send(this, "OnEnable");
		}
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke (string methodName, float time) {
			Engine.timers.Add(new Engine.Timer { behaviour = this, name = methodName, due = Time.time + time });
		}

		public void CancelInvoke (string methodName) {
			Engine.timers.RemoveAll(t => t.behaviour == this && t.name == methodName && t.routine == null);
		}

		// Runs the coroutine up to its first yield at once, as Unity does.
		public void StartCoroutine (string methodName) {
			Engine.Resume(new Engine.Timer { behaviour = this, name = methodName, routine = (IEnumerator)Engine.Send(this, methodName) });
		}
	}

	public class GUIText : Behaviour {
		public string text = "";
		public int fontSize;
	}

	public class GUITexture : Behaviour {
		public Texture texture;
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object { }

	public class Collider : Component { }

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
