/*
 * Two seconds after starting, plays the attached audio and adds 4000 to the controller's total
 * amount.
 */
using UnityEngine;
using System.Collections;

public class Reward : MonoBehaviour {
	public IEnumerator  Start (){
		yield return  new WaitForSeconds(2);
		audio.Play();
		Controller.totalAmount += 4000;
	}
	public void  Main (){}
}
