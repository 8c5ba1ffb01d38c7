using UnityEngine;

public class Fall_Detector : MonoBehaviour {
	
	void OnTriggerEnter(Collider other) {
		
		// Only the object tagged Player is told it fell.
		if (other.tag == "Player") // If detection is positive
		other.SendMessage ("Fall", SendMessageOptions.DontRequireReceiver); // Tell the player that it fell
	}
}
