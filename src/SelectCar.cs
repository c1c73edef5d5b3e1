/*
 * Button whose click calls NextCar, PrevCar or ChooseCar on the scene's CarList, picked by the
 * serialized action field.
 */
using UnityEngine;

public class SelectCar : Button1 {

	public enum Action { Next, Prev, Select };
	public Action action = Action.Next;

	Transform carListT;
	CarList carList;

	void Awake () {

		InitGO();
		if(carListT)
			carList = carListT.gameObject.GetComponent<CarList>();

	}

	void InitGO () {
	
	try{
		// Find returns null when no object has this name, so reading transform throws; the catch
		// logs and leaves carListT null.
		carListT = GameObject.Find("CarList").transform;
		}catch{
		   Debug.LogWarning("GameObject CarList not found. This is NO GOOD !");
		   }
	}

	//use this method !
	public override void ButtonClick () {

		switch(action){
			case Action.Next :
						carList.NextCar();
						break;

			case Action.Prev :
						carList.PrevCar();
						break;
			
			case Action.Select :
						carList.ChooseCar();
						break;						
		}
	}	

}
