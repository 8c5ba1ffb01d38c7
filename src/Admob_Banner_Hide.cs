/*
 * Polls Controller.canPlay once per second in an endless coroutine started from Start.
 */
using UnityEngine;
using System.Collections;

public class Admob_Banner_Hide : MonoBehaviour {
	

	void Start () {
		StartCoroutine( HideBanner ());
	}
		
	
	IEnumerator HideBanner () {
		while(true){
			yield return new WaitForSeconds(1);
				if(Controller.canPlay){
					
				}
	}
}
}
