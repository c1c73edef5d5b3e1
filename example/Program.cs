// The start: plays a player's path through the game in the stand-in engine, printing what the
// player would see: the scenes loaded, the texts shown and the car's parts.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program {
	static readonly Dictionary<GUIText, string> shown = new Dictionary<GUIText, string>();

	static void Main () {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.sceneLoader = Scenes.Load;
		Application.LoadLevel("garage");
		Run(0.1f);
		ShowCar();
		Click("NextBtn");
		ShowCar();
		TuningManager tuning = GameObject.Find("TuningManager").GetComponent<TuningManager>();
		Console.WriteLine("Tuning: the wheels, then the second wheel");
		tuning.WheelBtn();
		tuning.SetStuff(1);
		ShowCar();
		Click("SelectBtn");
		Run(5.2f);
		Run(4f);
		ShowCar();
		Run(10f);
		GameObject collider = GameObject.Find("CarCollider");
		foreach (string trigger in new[] { "Checkpoint0", "Checkpoint1", "Finish" }) {
			Console.WriteLine("The car enters " + trigger);
			GameObject.Find(trigger).SendMessage("OnTriggerEnter", collider.GetComponent<Collider>());
		}
		Run(0.1f);
		Console.WriteLine("  " + GameObject.Find("Timer").guiText.text + ", ButtonFinish shown: " + GameObject.Find("ButtonFinish").guiTexture.enabled);
		Click("ButtonFinish");
		Run(0.1f);
	}

	static void Click (string name) {
		Console.WriteLine("Click " + name);
		GameObject.Find(name).SendMessage("OnMouseDown");
	}

	// Steps frames and prints each label whose text shows, changes or hides; the timer ticks unprinted.
	static void Run (float seconds) {
		for (float t = 0; t < seconds; t += 0.1f) {
			Engine.Step(0.1f);
			foreach (GUIText label in Scenes.labels.ToArray()) {
				string text = label && label.enabled && label.text != "" ? label.text : "(hidden)";
				if(label.gameObject.name != "Timer" && shown.GetValueOrDefault(label, "(hidden)") != text) {
					Console.WriteLine("  " + label.gameObject.name + ": " + text);
				}
				shown[label] = text;
			}
		}
	}

	static void ShowCar () {
		foreach (Transform car in GameObject.Find("CarList").GetComponent<CarList>().cars) {
			if(car.gameObject.activeSelf) Console.WriteLine("  " + car.gameObject.name + ":" + Parts(car));
		}
	}

	static string Parts (Transform parent) {
		string parts = "";
		foreach (Transform child in parent) {
			if(child.gameObject.activeSelf && child.gameObject.name.EndsWith("(Clone)")) parts += " " + child.gameObject.name;
			parts += Parts(child);
		}
		return parts;
	}
}
