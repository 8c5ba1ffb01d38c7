/*
 * Each frame, slides its object along x at 4 units per second, toward 0.5 while
 * Controller.Player_speed exceeds 40, otherwise left while x is above -0.4.
 */
using UnityEngine;

public class Controller_HighSpeed_Holder : MonoBehaviour {
	
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	void Update () {
		if (Controller.Player_speed > 40){
			
			if(transform.position.x < 0.5f){
			Vector3 pos = transform.position;
			pos.x += 4*Time.deltaTime;
			transform.position = pos;
			}
			// Clamps overshoot from the step above, e.g. 0.48 + 4*0.02 = 0.56 becomes 0.5.
			if(transform.position.x > 0.5f){
				
				
				 Vector3 pos = transform.position;
			     pos.x = 0.5f;
			     transform.position = pos;
			}
		}
		
		
		else {
			
			if(transform.position.x > -0.4f){
				Vector3 pos = transform.position;
				pos.x -= 4*Time.deltaTime;
				transform.position = pos;
			}
		}
	}
	
	
	
}
