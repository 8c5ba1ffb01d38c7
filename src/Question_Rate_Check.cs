/*
 * Each start increments the rate counter and saves it under the "Rate" preference, then after one
 * second shows the rating prompt only when the count is exactly 4, 14, 30 or 60.
 */
using UnityEngine;
using System.Collections;

public class Question_Rate_Check : MonoBehaviour {
	public  GameObject question_rate;
	public IEnumerator  Start (){
		Controller.rate++;
		PlayerPrefs.SetInt("Rate",Controller.rate);
		yield return  new WaitForSeconds(1);
		if(Controller.rate==4)
			Instantiate(question_rate);
		if(Controller.rate==14)
			Instantiate(question_rate);
		if(Controller.rate==30)
			Instantiate(question_rate);
		if(Controller.rate==60)
			Instantiate(question_rate);
	}
	public void  Main (){}
}
