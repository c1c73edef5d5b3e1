using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a reset engine whose scenes the example builds.
public abstract class GameTest {
	protected readonly List<string> loads = new List<string>();

	protected GameTest () {
		Engine.Reset();
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.sceneLoader = name => { loads.Add(name); Scenes.Load(name); };
	}

	protected static void Run (float seconds) {
		for (float t = 0; t < seconds; t += 0.25f) Engine.Step(0.25f);
	}

	protected static GUIText Label (string name) { return GameObject.Find(name).guiText; }

	protected static void Click (string name) { GameObject.Find(name).SendMessage("OnMouseDown"); }

	protected static void Enter (string trigger, string colliderName) {
		GameObject.Find(trigger).SendMessage("OnTriggerEnter", GameObject.Find(colliderName).GetComponent<Collider>());
	}
}
