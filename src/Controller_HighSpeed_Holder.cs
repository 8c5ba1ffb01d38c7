using UnityEngine;

public class Controller_HighSpeed_Holder : MonoBehaviour {
	
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	void Update () {
		// Above speed 40 the indicator slides right at 4 units per second, about 0.067 per frame
		// at 60 fps.
		if (Controller.Player_speed > 40){
			
			if(transform.position.x < 0.5f){
			float a = transform.position.x + 4*Time.deltaTime;
			Vector3 pos = transform.position;
			pos.x = a;
			transform.position = pos;
			}
			// Clamps any overshoot from the last step back to exactly 0.5.
			if(transform.position.x > 0.5f){
				
				
				 float x = 0.5f;
				 Vector3 pos02 = transform.position;
			     pos02.x = x;
			     transform.position = pos02;
			}
		}
		
		
		else {
			
			// Slides left until past -0.4, with no clamp, so it can stop slightly beyond.
			if(transform.position.x > -0.4f){
				float a = transform.position.x - 4*Time.deltaTime;
				Vector3 pos = transform.position;
				pos.x = a;
				transform.position = pos;
			}
		}
	}
	
	
	
}
