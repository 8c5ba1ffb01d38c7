using UnityEngine;

public class Admob_Banner_Show : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
}
