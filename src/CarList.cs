using UnityEngine;

public class CarList : MonoBehaviour {
	public Transform[] cars;
	public TuningManager tuningManager;
	// scene loaded when a car is chosen
	public string levelName;

	private int currentCar;

	void Start () {
		// The saved car, or the first when none is saved.
		if(PlayerPrefs.HasKey("currentCar")) {
			currentCar = PlayerPrefs.GetInt("currentCar");
		}
		ShowCar();
	}

	public void NextCar () {
		currentCar = (currentCar + 1) % cars.Length;
		ShowCar();
	}

	public void PrevCar () {
		currentCar = (currentCar + cars.Length - 1) % cars.Length;
		ShowCar();
	}

	public void ChooseCar () {
		tuningManager.SaveTuningSettings();
		PlayerPrefs.SetInt("currentCar", currentCar);
		Application.LoadLevel(levelName);
	}

	void ShowCar () {
		for (int i = 0; i < cars.Length; i++)
		{
			cars[i].gameObject.SetActive(i == currentCar);
		}
		tuningManager.SetCarModel(cars[currentCar], currentCar);
	}
}
