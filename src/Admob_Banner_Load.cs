using UnityEngine;

public class Admob_Banner_Load : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		
	}
}
