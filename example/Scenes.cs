// Does the part of the game's scene files: builds the garage, the level preview and a level from
// the game's classes, objects named and tagged as the scripts look them up, fields set as the
// inspector would, blank placeholder textures.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	public static readonly List<GUIText> labels = new List<GUIText>();

	public static void Load (string name) {
		labels.Clear();
		if(name == "garage") Garage();
		else if(name == "preview") Preview();
		else if(name == "ads") Make("GameAds").AddComponent<GameAds>();
		else Level();
	}

	public static void Garage () {
		TuningManager tuning = Cars(true, "preview");
		GUITuningController gui = Make("GUITuning").AddComponent<GUITuningController>();
		gui.tuningButtons = Array.ConvertAll(new[] { "BumperBtn", "WheelBtn", "GlushakBtn", "SpoilerBtn", "LowRideBtn" }, name => Make(name));
		gui.stuffIcons = Array.ConvertAll(new[] { "Slot0", "Slot1", "Slot2" }, name => Make(name).AddComponent<Image>());
		tuning.guiTuningCtrl = gui;
		Button<SelectCar>("NextBtn").action = SelectCar.Action.Next;
		Button<SelectCar>("PrevBtn").action = SelectCar.Action.Prev;
		Button<SelectCar>("SelectBtn").action = SelectCar.Action.Select;
	}

	public static void Preview () {
		Label("LoadingLabel", "Loading ...", true);
		Label("LevelLabel", "", true);
		PreviewSceneController preview = Make("PreviewScene").AddComponent<PreviewSceneController>();
		preview.levels = new[] { "level1", "level2", "level3" };
	}

	public static void Level () {
		Label("Countdown", "", true).gameObject.AddComponent<Countdown>();
		Button<AxisTouchButton>("CarAccelerator");
		Button<AxisTouchButton>("CarBrakePedal");
		Label("Timer", "", true).gameObject.AddComponent<Timer>().timeToWin = 60;
		Make("StopBox", "StopBox");
		Make("StopBox", "StopBox");
		Make("Finish").AddComponent<FinishTrigger>().checkpoint = new bool[2];
		Make("Checkpoint0").AddComponent<CheckpointTrigger>().id = 0;
		Make("Checkpoint1").AddComponent<CheckpointTrigger>().id = 1;
		Label("YouWinLabel", "YOU WIN !", false);
		Label("NewCarLabel", "NEW CAR !", false);
		Button<ButtonFinish>("ButtonFinish").levelName = "preview";
		Transform paused = Make("Paused").AddComponent<Paused>().transform;
		Button<Continue>("Continue").transform.parent = paused;
		LoadLevel menu = Button<LoadLevel>("Menu");
		menu.levelName = "garage";
		menu.transform.parent = paused;
		Cars(false, "garage");
		Make("CarCollider", "CarCollider").AddComponent<Collider>();
	}

	// Two car models with the mount points that TuningManager looks up, and their CarList.
	static TuningManager Cars (bool isGarage, string levelName) {
		TuningManager tuning = Make("TuningManager").AddComponent<TuningManager>();
		tuning.isGarage = isGarage;
		tuning.bumpers = Parts("Bumper", 2);
		tuning.wheels = Parts("Wheel", 2);
		tuning.glushaks = Parts("Glushak", 2);
		tuning.spoilers = Parts("Spoiler", 2);
		tuning.lowrides = Parts("Ride", 3);
		CarList list = Make("CarList").AddComponent<CarList>();
		list.cars = new[] { Car("Car0"), Car("Car1") };
		list.tuningManager = tuning;
		list.levelName = levelName;
		return tuning;
	}

	static Transform Car (string name) {
		Transform car = Make(name).transform;
		Transform rackPoints = Child(Child(car, "Cabine"), "RackPoints");
		Transform pivotPoints = Child(car, "PivotPoints");
		Transform wheels = Child(car, "Wheels");
		foreach (string point in new[] { "BumperRear", "BumperFront", "Glushak", "Spoiler" }) Child(rackPoints, point);
		foreach (string point in new[] { "WheelFL", "WheelFR", "WheelRL", "WheelRR" }) Child(pivotPoints, point);
		foreach (string wheel in new[] { "FL_Wheel", "FR_Wheel", "RL_Wheel", "RR_Wheel" }) Child(wheels, wheel);
		string[] rides = { "CarPositionLow", "CarPositionMid", "CarPositionHigh" };
		for (int i = 0; i < 3; i++) Child(pivotPoints, rides[i]).position = new Vector3(0, 0.1f * i, 0);
		return car;
	}

	static TuningDef[] Parts (string name, int count) {
		TuningDef[] parts = new TuningDef[count];
		for (int i = 0; i < count; i++) {
			parts[i] = new TuningDef { prefab = Make(name + i).transform, icon = new Sprite { name = name + i } };
		}
		return parts;
	}

	static GameObject Make (string name, string tag = "Untagged") { return new GameObject(name) { tag = tag }; }

	static Transform Child (Transform parent, string name) {
		Transform child = Make(name).transform;
		child.parent = parent;
		return child;
	}

	public static GUIText Label (string name, string text, bool enabled) {
		GUIText label = Make(name).AddComponent<GUIText>();
		label.text = text;
		label.enabled = enabled;
		labels.Add(label);
		return label;
	}

	public static T Button<T> (string name) where T : Component, new() {
		GameObject button = Make(name);
		button.AddComponent<GUITexture>().texture = new Texture2D(64, 64) { name = name };
		return button.AddComponent<T>();
	}
}
