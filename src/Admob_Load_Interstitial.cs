/*
 * One second after starting, asks AdmobAd to load an interstitial ad.
 */
using UnityEngine;
using System.Collections;

public class Admob_Load_Interstitial : MonoBehaviour {
	
	// Use this for initialization
	IEnumerator Start () {
		
		yield return new WaitForSeconds(1);
		AdmobAd.Instance().LoadInterstitialAd(true);	

	}
	

}
