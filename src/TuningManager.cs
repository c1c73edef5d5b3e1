/*
 * Applies and remembers cosmetic tuning for a car model. Assigning a model looks up its attachment
 * points, reads a five-character choice string for that car index from PlayerPrefs and replays
 * each category's choice. Each category selector sets the active definitions, their attachment
 * points and a fresh instance grid, then sends icons to the GUI controller. SetStuff then shows
 * the chosen entry at every point, so a selector must run before it. Chosen indices are written
 * back before a model is replaced.
 */
using UnityEngine;

[System.Serializable]
public class TuningDef
{
	[SerializeField] public Transform prefab;
	[SerializeField] public Sprite icon;
}

public class TuningManager : MonoBehaviour {

	public GUITuningController guiTuningCtrl;
	public TuningDef[] bumpers;
	public TuningDef[] wheels;
	public TuningDef[] glushaks;
	public TuningDef[] spoilers;
	public TuningDef[] lowrides;
	public string tuning;
 
	// tracking current RPs
	Transform carModel,
	rackPoints,
	bumperRearRP,
	bumperFrontRP,
	glushakRP,
	spoilerRP,
	wheelFL_RP,
	wheelFR_RP,
	wheelRL_RP,
	wheelRR_RP,
	cabine,
	pivotPoints,
	lowPosition,
	midPosition,
	highPosition;
		
	public bool isGarage = true;

	TuningDef[] currentTuningElement;
	Transform[] currentTuningElementRP;
	/// <summary>
	/// Rows are definition indices and columns are attachment points for the current category; a
	/// cell stays null until that entry is first chosen.
	/// </summary>
	GameObject[,] stuffs;
	/// <summary>
	/// These hold the parts kept from an earlier visit to a category, one slot per attachment
	/// point, so their sizes match the point counts set in the selectors.
	/// </summary>
	GameObject[] currentBumper =  new GameObject[2];
	GameObject[] currentGlushak =  new GameObject[1];
	GameObject[] currentSpoiler =  new GameObject[1];
	GameObject[] currentWheel =  new GameObject[4];

	enum TuningElementsEnum
	{
		bumpersEnum,
		wheelsEnum,
		glushaksEnum,
		spoilersEnum,
		lowridesEnum
	};

	TuningElementsEnum currentTuning;

	int indexCar, bumperRestore, wheelRestore, glushakRestore, spoilerRestore, lowrideRestore;
	/// <summary>
	/// The default picks entry 0 in all five categories.
	/// </summary>
	string defaultTuning = "00000";

	void Awake()
	{
	}

	public void SetCarModel(Transform model, int carIndex)
	{	SaveTuningSettings();
		carModel = model;
		if(carModel)
		{
			if(isGarage)
			{
				// In the garage, tuned wheels are parented straight to the model, so the model's
				// own wheel group is hidden.
				carModel.FindChild("Wheels").gameObject.SetActive(false);
			}
			currentTuningElement = null;
			currentTuningElementRP = null;
			cabine = carModel.FindChild("Cabine");
			rackPoints = cabine.FindChild ("RackPoints");
			pivotPoints = carModel.FindChild("PivotPoints");
			if(rackPoints)
			{
				bumperRearRP = rackPoints.FindChild ("BumperRear");
				bumperFrontRP = rackPoints.FindChild ("BumperFront");
				glushakRP = rackPoints.FindChild("Glushak");
				spoilerRP = rackPoints.FindChild("Spoiler");
			}
			if (pivotPoints)
			{
				wheelFL_RP = pivotPoints.FindChild("WheelFL");
				wheelFR_RP = pivotPoints.FindChild("WheelFR");
				wheelRL_RP = pivotPoints.FindChild("WheelRL");
				wheelRR_RP = pivotPoints.FindChild("WheelRR");
				lowPosition = pivotPoints.FindChild("CarPositionLow");
				midPosition = pivotPoints.FindChild("CarPositionMid");
				highPosition = pivotPoints.FindChild("CarPositionHigh");
			}
			// indexCar must be set before restoring, because it forms the PlayerPrefs key.
			indexCar = carIndex;
			RestoreTuningSettings();
			if(guiTuningCtrl)
			{
				guiTuningCtrl.Reset();
				guiTuningCtrl.EnableTuningElements();
			}
		}
		else
		{
			if(guiTuningCtrl)
			{
				guiTuningCtrl.Reset();
			}
		}
	}

	//Reset stuffs
	void ResetStuffs()
	{
		int index = 0;
		// In the previous category's grid, hidden instances are destroyed and shown ones are
		// handed to SaveStuff in row-major order. For example, with bumper entry 1 shown, cells
		// [1,0] and [1,1] become currentBumper[0] and [1].
		if(stuffs != null)
		{
			foreach(GameObject stuff in stuffs)
			{
				if(stuff)
				{
					if(!stuff.activeSelf)
					{
						Destroy(stuff);
					}
					else
					{
						SaveStuff(index++, stuff);
					}
				}
			}
		}
	}

	void SaveStuff(int index, GameObject stf)
	{
		switch(currentTuning)
		{
			case TuningElementsEnum.bumpersEnum:	currentBumper[index] = stf; break ;
			case TuningElementsEnum.glushaksEnum:	currentGlushak[index] = stf; break ;
			case TuningElementsEnum.wheelsEnum:		currentWheel[index] = stf; break ;
			case TuningElementsEnum.spoilersEnum:	currentSpoiler[index] = stf; break ;
			// Low ride creates no instances, so there is nothing to keep.
			case TuningElementsEnum.lowridesEnum: 	break ;
		}
	}

	public void BumperBtn()
	{
		currentTuningElement = bumpers;
		currentTuningElementRP = new Transform[2];
		currentTuningElementRP[0] = bumperRearRP;
		currentTuningElementRP[1] = bumperFrontRP;
		// ResetStuffs runs before currentTuning changes, so kept parts go into the previous
		// category's array.
		ResetStuffs();
		stuffs = new GameObject[bumpers.Length, currentTuningElementRP.Length];
		currentTuning = TuningElementsEnum.bumpersEnum;

		SetGUIForTuningElement(currentTuningElement);
	}

	public void GlushakBtn()
	{
		currentTuningElement = glushaks;
		currentTuningElementRP = new Transform[1];
		currentTuningElementRP[0] = glushakRP;
		ResetStuffs();
		stuffs = new GameObject[glushaks.Length, currentTuningElementRP.Length];
		currentTuning = TuningElementsEnum.glushaksEnum;

		SetGUIForTuningElement(currentTuningElement);
	}

	public void WheelBtn()
	{
		currentTuningElement = wheels;
		currentTuningElementRP = new Transform[4];
		currentTuningElementRP[0] = wheelFL_RP;
		currentTuningElementRP[1] = wheelFR_RP;
		currentTuningElementRP[2] = wheelRL_RP;
		currentTuningElementRP[3] = wheelRR_RP;
		ResetStuffs();
		stuffs = new GameObject[wheels.Length, currentTuningElementRP.Length];
		currentTuning = TuningElementsEnum.wheelsEnum;
		SetGUIForTuningElement(currentTuningElement);
	}

	public void SpoilerBtn()
	{
		currentTuningElement = spoilers;
		currentTuningElementRP = new Transform[1];
		currentTuningElementRP[0] = spoilerRP;
		ResetStuffs();
		stuffs = new GameObject[spoilers.Length, currentTuningElementRP.Length];
		currentTuning = TuningElementsEnum.spoilersEnum;
		SetGUIForTuningElement(currentTuningElement);
	}

	public void LowRideBtn()
	{
		currentTuningElement = lowrides;
		// Low ride moves the cabin instead of spawning parts, so it has no attachment points.
		currentTuningElementRP = null;
		ResetStuffs();
		currentTuning = TuningElementsEnum.lowridesEnum;
		SetGUIForTuningElement(currentTuningElement);
	}

	void SetGUIForTuningElement(TuningDef[] element)
	{
		if(guiTuningCtrl)
		{
			// The GUI gets one slot per definition, with its icon.
			guiTuningCtrl.SetStuffCount(element.Length);
			for (int i = 0; i < element.Length; i++)
			{
				guiTuningCtrl.SetStuffIcon(i, element[i].icon);
			}
		}
	}

	public void SetStuff(int index)
	{
		switch(currentTuning)
		{
			// This removes parts kept from an earlier visit, then records the index for saving.
			case TuningElementsEnum.bumpersEnum: foreach(GameObject stf in currentBumper) { if(stf) Destroy(stf); } bumperRestore = index; break ;
			case TuningElementsEnum.glushaksEnum: foreach(GameObject stf in currentGlushak) { if(stf) Destroy(stf); } glushakRestore = index; break ;
			case TuningElementsEnum.wheelsEnum: foreach(GameObject stf in currentWheel) { if(stf) Destroy(stf); } wheelRestore = index; break ;
			case TuningElementsEnum.spoilersEnum: foreach(GameObject stf in currentSpoiler) { if(stf) Destroy(stf); } spoilerRestore = index; break ;
			// Low ride returns here and never touches the instance grid.
			case TuningElementsEnum.lowridesEnum: SetRide(index); lowrideRestore = index; return ; 
		}
		
		// Every cached instance is hidden, so that only the chosen entry shows.
		foreach(GameObject myStuffs in stuffs)
		{
			if(myStuffs)
			{
				myStuffs.SetActive(false);
			}
		}

		// All points of an entry are filled together, so the first column tells whether this entry
		// was built before.
		if(!stuffs[index, 0])
		{
			for(int i = 0; i < currentTuningElementRP.Length; i++)
			{
				stuffs[index, i] = (GameObject)Instantiate(currentTuningElement[index].prefab.gameObject,currentTuningElementRP[i].position, currentTuningElementRP[i].rotation);
				if(currentTuning == TuningElementsEnum.wheelsEnum)
				{
					if(isGarage)
					{
						stuffs[index, i].transform.parent = carModel.transform;
					}
					else
					{
						// The case order FL, FR, RL, RR matches the point order set in WheelBtn.
						switch(i)
						{
							case 0:		stuffs[index, i].transform.parent = carModel.FindChild("Wheels").FindChild("FL_Wheel").transform; break;
							case 1:		stuffs[index, i].transform.parent = carModel.FindChild("Wheels").FindChild("FR_Wheel").transform; break;
							case 2:		stuffs[index, i].transform.parent = carModel.FindChild("Wheels").FindChild("RL_Wheel").transform; break;
							case 3:		stuffs[index, i].transform.parent = carModel.FindChild("Wheels").FindChild("RR_Wheel").transform; break;
							
						}
					}
				}
				else
				{
					// Parenting to the cabin lets SetRide carry these parts when it moves the
					// cabin.
					stuffs[index, i].transform.parent = cabine.transform;
				}
			}
		}
		else
		{
			for(int i = 0; i < currentTuningElementRP.Length; i++)
			{
				stuffs[index, i].SetActive(true);
			}
		}
	}

	void SetRide(int index)
	{
		// Indices 0 to 2 pick low, mid and high; any other value leaves the cabin where it is.
		switch(index)
		{
			case 0: cabine.position = lowPosition.position; cabine.rotation = lowPosition.rotation; break;
			case 1: cabine.position = midPosition.position; cabine.rotation = midPosition.rotation; break;
			case 2: cabine.position = highPosition.position; cabine.rotation = highPosition.rotation; break;
		}
	}

	void RestoreTuningSettings()
	{
		if(PlayerPrefs.HasKey("tuning"+indexCar))
		{
			tuning = PlayerPrefs.GetString("tuning"+indexCar);
		}
		else
		{
			tuning = defaultTuning;
		}
		// Each character position is one category: bumper, wheel, glushak, spoiler, low ride. For
		// example, "20100" gives bumper 2, wheel 0 and glushak 1.
		bumperRestore = int.Parse(tuning[0].ToString());
		wheelRestore = int.Parse(tuning[1].ToString());
		glushakRestore = int.Parse(tuning[2].ToString());
		spoilerRestore = int.Parse(tuning[3].ToString());
		lowrideRestore = int.Parse(tuning[4].ToString());
		// Each selector comes before its SetStuff, because SetStuff acts on the category chosen
		// last; low ride is left as the current category.
		BumperBtn();
		SetStuff(bumperRestore);
		WheelBtn();
		SetStuff(wheelRestore);
		GlushakBtn();
		SetStuff(glushakRestore);
		SpoilerBtn();
		SetStuff(spoilerRestore);
		LowRideBtn();
		SetStuff(lowrideRestore);
	}

	public void SaveTuningSettings()
	{
		// Nothing is stored until a car is loaded, so no key is written for an unset indexCar.
		if(carModel)
		{
			// The array is sized from the current string, which has five characters after a
			// restore.
			string[] input = new string[tuning.Length];
			input[0] = bumperRestore.ToString();
			input[1] = wheelRestore.ToString();
			input[2] = glushakRestore.ToString();
			input[3] = spoilerRestore.ToString();
			input[4] = lowrideRestore.ToString();
			// The digits are concatenated; for example, 2, 0, 1, 0, 1 becomes "20101".
			tuning = string.Join(string.Empty, input);
			PlayerPrefs.SetString("tuning"+indexCar, tuning);
		}
	}
}
