using UnityEngine;

public class ShowAds : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		AdmobAd.Instance().ShowInterstitialAd();

	}
}
