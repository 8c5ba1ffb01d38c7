/*
 * On start, sets the Controller flag matching item to 1, then sends SetInt to the scene object
 * named Controller.
 */
using UnityEngine;

public class unlock_item : MonoBehaviour {
	public GameObject controller;
	public int item = 2;
	
	void Start () {
		
		controller = GameObject.Find("Controller");
		

		// Item values outside 2 to 10 set no flag but still send the message.
		if(item == 2)Controller.Player02=1;
		
		if(item == 3)Controller.Player03=1;
		
		if(item == 4)Controller.Player04=1;
	
		if(item == 5)Controller.Player05=1;
	
		if(item == 6)Controller.Player06=1;
	
		if(item == 7)Controller.Player07=1;
	
		if(item == 8)Controller.Player08=1;
	
		if(item == 9)Controller.Player09=1;
	
		if(item == 10)Controller.Player10=1;
	
		
		
		controller.SendMessage("SetInt",SendMessageOptions.DontRequireReceiver);
	
	}
}
