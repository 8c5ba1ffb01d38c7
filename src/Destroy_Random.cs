using UnityEngine;

public class Destroy_Random : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		if(Controller.canPlay){
			// Range(1,10) yields 1 to 9, so 7 of 9 objects are removed.
			if (Random.Range(1,10) < 8)
				Destroy(this.gameObject);
		}
	}
}
