/*
 * Keeps its object alive across scene loads and runs a coroutine that endlessly waits thirty
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class Admob_Banner_Refresh : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(transform.gameObject);
		
		StartCoroutine(Refresh());
	}
	
		
	
	IEnumerator Refresh () {
	while(true)
		yield return new WaitForSeconds(30);
		
	}
		
}
