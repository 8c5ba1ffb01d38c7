using UnityEngine;

public class Controller_Score_New : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	 void Update () {
		 
		// The text stops updating after a crash, so the last score stays on screen.
		if(Controller.canPlay){
		
			if (!Controller.crashed)
	    	guiText.text = Controller.score.ToString();
		}
		
	}
}
