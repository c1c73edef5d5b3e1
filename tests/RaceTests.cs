using System.Collections.Generic;
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest {
	static float Pedal (string name) { return GameObject.Find(name).GetComponent<AxisTouchButton>().axisValue; }

	[Fact]
	public void CountdownReadsDownToGoThenStartsTheRace () {
		Application.LoadLevel("level1");
		// The accelerator is set to 0.5 first, so the reset to 0 during the countdown can be seen.
		GameObject.Find("CarAccelerator").GetComponent<AxisTouchButton>().axisValue = 0.5f;
		GameObject[] stopBoxes = GameObject.FindGameObjectsWithTag("StopBox");
		List<string> texts = new List<string>();
		// Collects each distinct countdown text in the order it first appears.
		while (Label("Countdown").text != "GO !!!") {
			Run(0.25f);
			if(!texts.Contains(Label("Countdown").text)) texts.Add(Label("Countdown").text);
			if(Label("Countdown").text == "1") {
				Assert.Equal(new float[] { 0, 0 }, new[] { Pedal("CarAccelerator"), Pedal("CarBrakePedal") });
				Assert.All(stopBoxes, box => Assert.True(box.activeSelf));
				Assert.Equal("Time: 60.00", Label("Timer").text);
			}
		}
		Assert.Equal(new[] { "4", "3", "2", "1", "GO !!!" }, texts);
		// On "GO !!!" the accelerator reads 1 and the brake -1, and the stop boxes are switched
		// off.
		Assert.Equal(new float[] { 1, -1 }, new[] { Pedal("CarAccelerator"), Pedal("CarBrakePedal") });
		Assert.All(stopBoxes, box => Assert.False(box.activeSelf));
		Run(1.75f);
		// 60 - 1.75 = 58.25. The countdown label hides 2 s after GO.
		Assert.Equal("Time: 58.25", Label("Timer").text);
		Assert.True(Label("Countdown").enabled);
		Run(0.25f);
		Assert.False(Label("Countdown").enabled);
	}

	[Fact]
	public void TimerCountsDownFreezesOnSaveAndTestModeShowsSecondsSinceLoad () {
		Timer timer = Scenes.Label("Timer", "", true).gameObject.AddComponent<Timer>();
		timer.timeToWin = 60;
		Scenes.Label("TestTimer", "", true).gameObject.AddComponent<Timer>().testMode = true;
		Run(1);
		// The timer shows the full 60 s until StartTimer is called.
		Assert.Equal("Time: 60.00", Label("Timer").text);
		timer.StartTimer();
		Run(1.5f);
		// 60 - 1.5 = 58.50.
		Assert.Equal("Time: 58.50", Label("Timer").text);
		timer.SaveTime();
		Run(1);
		Assert.Equal("Time: 58.50", Label("Timer").text);
		// Test mode ignores StartTimer and SaveTime and shows the seconds since load: 1 + 1.5 + 1
		// = 3.5.
		Assert.Equal("Time: 3.50", Label("TestTimer").text);
	}

	[Fact]
	public void OutOfTimeSendsRestartToButtonFinishOnce () {
		Application.LoadLevel("level1");
		// Covers the countdown plus the full 60 s of race time.
		Run(3.5f + 60);
		Assert.Equal("Time is out ", Label("Timer").text);
		Assert.True(GameObject.Find("ButtonFinish").guiTexture.enabled);
		GameObject.Find("ButtonFinish").GetComponent<ButtonFinish>().SetState(State.Next);
		// Restart is sent only once. Half a second later, Next is still in place and the click
		// goes to preview.
		Run(0.5f);
		Click("ButtonFinish");
		Assert.Equal("preview", Application.loadedLevelName);
	}

	[Fact]
	public void CheckpointsInOrderThenFinishWinsTheLevel () {
		Application.LoadLevel("level1");
		// Waits out the countdown so the triggers count.
		Run(4);
		foreach (string trigger in new[] { "Checkpoint0", "Checkpoint1", "Finish" }) Enter(trigger, "CarCollider");
		Assert.True(Label("YouWinLabel").enabled);
		// NewCarLabel shows when winning with no saved level. From level 1 it stays hidden.
		Assert.True(Label("NewCarLabel").enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("playerLevel"));
		Assert.True(GameObject.Find("ButtonFinish").guiTexture.enabled);
		Run(5);
		Assert.False(Label("YouWinLabel").enabled);
		Assert.False(Label("NewCarLabel").enabled);
		Click("ButtonFinish");
		Assert.Equal("preview", Application.loadedLevelName);
	}

	[Fact]
	public void FinishCountsOnlyAfterEveryCheckpointInOrderFromTheCar () {
		PlayerPrefs.SetInt("playerLevel", 1);
		Application.LoadLevel("level1");
		// A collider that is not the car, used to show its trigger entries are ignored.
		new GameObject("Rock").AddComponent<Collider>();
		Run(4);
		// Finish before any checkpoint, Checkpoint1 before Checkpoint0, and Checkpoint0 entered by
		// the rock all leave the race unwon.
		Enter("Finish", "CarCollider");
		Enter("Checkpoint1", "CarCollider");
		Enter("Checkpoint0", "Rock");
		Enter("Finish", "CarCollider");
		Assert.False(Label("YouWinLabel").enabled);
		Enter("Checkpoint0", "CarCollider");
		Enter("Checkpoint1", "CarCollider");
		Enter("Finish", "CarCollider");
		Assert.True(Label("YouWinLabel").enabled);
		Assert.False(Label("NewCarLabel").enabled);
		Assert.Equal(2, PlayerPrefs.GetInt("playerLevel"));
	}

	[Fact]
	public void FinishWithNoTimeLeftOffersOnlyARestart () {
		Application.LoadLevel("level1");
		Run(3.5f + 60);
		foreach (string trigger in new[] { "Checkpoint0", "Checkpoint1", "Finish" }) Enter(trigger, "CarCollider");
		Assert.False(Label("YouWinLabel").enabled);
		// Finishing with no time left saves no level, and the button only restarts level1.
		Assert.False(PlayerPrefs.HasKey("playerLevel"));
		Click("ButtonFinish");
		Assert.Equal(new[] { "level1", "level1" }, loads);
	}

	[Fact]
	public void ButtonFinishStaysHiddenUntilSetState () {
		Application.LoadLevel("level1");
		Run(0.25f);
		ButtonFinish button = GameObject.Find("ButtonFinish").GetComponent<ButtonFinish>();
		Assert.False(button.guiTexture.enabled);
		button.SetState(State.Restart);
		Assert.True(button.guiTexture.enabled);
		Click("ButtonFinish");
		Assert.Equal(new[] { "level1", "level1" }, loads);
		Run(0.25f);
		// Looked up again after the reload instead of reusing button.
		GameObject.Find("ButtonFinish").GetComponent<ButtonFinish>().SetState(State.Next);
		Click("ButtonFinish");
		Assert.Equal("preview", Application.loadedLevelName);
	}

	[Fact]
	public void EscapePausesAfterAQuarterSecondAndContinueOrEscapeResumes () {
		Application.LoadLevel("level1");
		Run(0.25f);
		// Runs twice: the first pause is left by clicking Continue, the second by Escape.
		for (int resumeByClick = 1; resumeByClick >= 0; resumeByClick--) {
			Engine.PressKey(KeyCode.Escape);
			Run(0.25f);
			Assert.Null(GameObject.Find("Continue"));
			Run(0.25f);
			Assert.True(GameObject.Find("Continue") && GameObject.Find("Menu"));
			// Each pause asks for one more interstitial: 1, then 2.
			Assert.Equal(2 - resumeByClick, Chartboost.interstitialsAsked);
			Assert.False(GameObject.Find("CarAccelerator").guiTexture.enabled || GameObject.Find("CarBrakePedal").guiTexture.enabled);
			Assert.True(AudioListener.pause);
			Assert.Equal(0, Time.timeScale);
			if(resumeByClick == 1) Click("Continue");
			else Engine.PressKey(KeyCode.Escape);
			Run(0.25f);
			Assert.Null(GameObject.Find("Continue"));
			Assert.True(GameObject.Find("CarAccelerator").guiTexture.enabled && GameObject.Find("CarBrakePedal").guiTexture.enabled);
			Assert.False(AudioListener.pause);
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void SceneButtonUnpausesAndLoadsItsLevelOrWarnsWithoutOne () {
		LoadLevel button = new GameObject("Menu").AddComponent<LoadLevel>();
		// An empty levelName still unpauses but loads nothing, so only "garage" is loaded.
		foreach (string levelName in new[] { "", "garage" }) {
			button.levelName = levelName;
			AudioListener.pause = true;
			Time.timeScale = 0;
			button.gameObject.SendMessage("OnMouseDown");
			Assert.False(AudioListener.pause);
			Assert.Equal(1, Time.timeScale);
		}
		Assert.Equal(new[] { "garage" }, loads);
	}
}
