using UnityEngine;

public class Timer : MonoBehaviour {
 
 // time for winning the race	
 public float timeToWin;
 // test mode for test in track builder program (not number format, but normal text string)
 public bool testMode = false;
 // is time out ?
 float timeLeft;
 // is timeleft is saved (is player is finish) ?
 bool isSaveTime = false;
 // is countdown timer is start ?
 bool startTimer = false;
 // time when countdown timer is start
 float startTime;
 bool msgSend = false;
 // gameobject ButtonFinish (exit from game when timer is out )
 Transform buttonFinishT;


 void Start () {
   InitGO();
 }


 void InitGO () {
 
	try{
		buttonFinishT = GameObject.Find("ButtonFinish").transform;
		}catch{
		   Debug.LogWarning("GameObject ButtonFinish not found. This is NO GOOD !");
		   }
	}


 public float GetTime () {
	
	// Negative once time is out. Example: timeToWin 60, started at 10 s, now 25 s, gives 45.
	return (timeToWin - (Time.timeSinceLevelLoad - startTime));
	}


 public void SaveTime (){
    isSaveTime = true;
	timeLeft = timeToWin - (Time.timeSinceLevelLoad - startTime);
	}


 public void StartTimer () {
	
	 startTimer = true;
	 startTime = Time.timeSinceLevelLoad;
  
	}


 void Update () {
	
	if(!testMode){
		
		if(startTimer){
			
			// After SaveTime the value stays frozen at the finish time.
			if(!isSaveTime)
				timeLeft = timeToWin - (Time.timeSinceLevelLoad - startTime);
	
		 if(timeLeft>0)
			guiText.text = "Time: " + timeLeft.ToString("0.00");
		 else {
			guiText.text = "Time is out ";
			// msgSend makes the restart state get sent only once; without ButtonFinish it is
			// retried every frame.
			if(!msgSend)  MsgToButtonFinish();
			
		 }

		}else guiText.text = "Time: " + timeToWin.ToString("0.00");
	}else guiText.text = "Time: " + Time.timeSinceLevelLoad.ToString("0.00");
	
	}
	


 void MsgToButtonFinish () {
	
	if(buttonFinishT){
		
		buttonFinishT.gameObject.GetComponent<ButtonFinish>().SetState(State.Restart);
		msgSend = true;
	   }
	}


}
