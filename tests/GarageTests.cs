using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : GameTest {
	static Transform Car (int index) { return GameObject.Find("CarList").GetComponent<CarList>().cars[index]; }

	static int Shown () { return Car(0).gameObject.activeSelf ? (Car(1).gameObject.activeSelf ? -1 : 0) : 1; }

	// The names of the parts on the mount point's object.
	static string Parts (Transform parent) {
		string parts = "";
		foreach (Transform child in parent) if(child.gameObject.activeSelf && child.gameObject.name.EndsWith("(Clone)")) parts += child.gameObject.name.Replace("(Clone)", " ");
		return parts;
	}

	[Fact]
	public void NextAndPrevStepThroughTheCarsAndSelectSavesTheChoice () {
		Application.LoadLevel("garage");
		Run(0.25f);
		Assert.Equal(0, Shown());
		Click("NextBtn");
		Assert.Equal(1, Shown());
		Assert.Equal("Bumper0 Bumper0 Glushak0 Spoiler0 ", Parts(Car(1).FindChild("Cabine")));
		Click("NextBtn");
		Assert.Equal(0, Shown());
		Click("PrevBtn");
		Assert.Equal(1, Shown());
		Click("SelectBtn");
		Assert.Equal(1, PlayerPrefs.GetInt("currentCar"));
		Assert.Equal("00000", PlayerPrefs.GetString("tuning1"));
		Assert.Equal(new[] { "garage", "preview" }, loads);
		Application.LoadLevel("garage");
		Run(0.25f);
		Assert.Equal(1, Shown());
	}

	[Fact]
	public void CategoryButtonsShowIconsAndSetStuffSwapsPartsThenSaves () {
		Application.LoadLevel("garage");
		Run(0.25f);
		TuningManager tuning = GameObject.Find("TuningManager").GetComponent<TuningManager>();
		Assert.NotNull(GameObject.Find("WheelBtn"));
		tuning.WheelBtn();
		Assert.Equal("Wheel1", GameObject.Find("Slot1").GetComponent<Image>().sprite.name);
		Assert.Null(GameObject.Find("Slot2"));
		tuning.SetStuff(1);
		Assert.Equal("Wheel1 Wheel1 Wheel1 Wheel1 ", Parts(Car(0)));
		tuning.BumperBtn();
		tuning.SetStuff(1);
		Assert.Equal("Glushak0 Spoiler0 Bumper1 Bumper1 ", Parts(Car(0).FindChild("Cabine")));
		tuning.LowRideBtn();
		Assert.NotNull(GameObject.Find("Slot2"));
		tuning.SetStuff(2);
		Assert.Equal(0.2f, Car(0).FindChild("Cabine").position.y);
		Click("NextBtn");
		Assert.Equal("11002", PlayerPrefs.GetString("tuning0"));
	}

	[Fact]
	public void SavedTuningIsRestoredForEachCarWithWheelsOnTheWheelTransformsInALevel () {
		PlayerPrefs.SetString("tuning0", "11112");
		PlayerPrefs.SetString("tuning1", "01001");
		Application.LoadLevel("garage");
		Run(0.25f);
		Assert.Equal("Bumper1 Bumper1 Glushak1 Spoiler1 ", Parts(Car(0).FindChild("Cabine")));
		Assert.Equal("Wheel1 Wheel1 Wheel1 Wheel1 ", Parts(Car(0)));
		Assert.Equal(0.2f, Car(0).FindChild("Cabine").position.y);
		Click("NextBtn");
		Assert.Equal("Bumper0 Bumper0 Glushak0 Spoiler0 ", Parts(Car(1).FindChild("Cabine")));
		Assert.Equal(0.1f, Car(1).FindChild("Cabine").position.y);
		Click("SelectBtn");
		Application.LoadLevel("level1");
		Run(0.25f);
		Assert.Equal(1, Shown());
		Assert.Equal("", Parts(Car(1)));
		foreach (string wheel in new[] { "FL_Wheel", "FR_Wheel", "RL_Wheel", "RR_Wheel" }) {
			Assert.Equal("Wheel1 ", Parts(Car(1).FindChild("Wheels").FindChild(wheel)));
		}
	}
}
