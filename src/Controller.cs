using UnityEngine;
using System.Collections;

/// <summary>
/// The game's shared state, on the scene object named "Controller": each race starts here, and the
/// unlocked riders and the rate count are saved and read back here.
/// </summary>
public class Controller : MonoBehaviour {
	
	public static bool canPlay = false;
	public static bool finished = false;
	public static bool crashed = false;
	public static int level = 1;
	public static int Player = 0;
	public static int score = 0;
	public static int times = 1;
	public static float Player_speed = 0;
	public static int rate = 0;
	public static int totalAmount = 0;
	public static int Player02 = 0;
	public static int Player03 = 0;
	public static int Player04 = 0;
	public static int Player05 = 0;
	public static int Player06 = 0;
	public static int Player07 = 0;
	public static int Player08 = 0;
	public static int Player09 = 0;
	public static int Player10 = 0;
	
	void Awake () {
		rate = PlayerPrefs.GetInt("Rate");
		Player02 = PlayerPrefs.GetInt("Player02");
		Player03 = PlayerPrefs.GetInt("Player03");
		Player04 = PlayerPrefs.GetInt("Player04");
		Player05 = PlayerPrefs.GetInt("Player05");
		Player06 = PlayerPrefs.GetInt("Player06");
		Player07 = PlayerPrefs.GetInt("Player07");
		Player08 = PlayerPrefs.GetInt("Player08");
		Player09 = PlayerPrefs.GetInt("Player09");
		Player10 = PlayerPrefs.GetInt("Player10");
	}
	
	// Play starts after 1 s, once Player_Handle has found the rider (0.2 s).
	IEnumerator Start () {
		finished = false;
		score = 0;
		canPlay = false;
		yield return new WaitForSeconds(1);
		canPlay = true;
	}
	
	// Player_Handle sets these under its own names.
	void Update () {
		crashed = Player_Handle.crashed;
		Player_speed = Player_Handle.speed;
	}
	
	// Sent by unlock_item.
	void SetInt () {
		PlayerPrefs.SetInt("Player02", Player02);
		PlayerPrefs.SetInt("Player03", Player03);
		PlayerPrefs.SetInt("Player04", Player04);
		PlayerPrefs.SetInt("Player05", Player05);
		PlayerPrefs.SetInt("Player06", Player06);
		PlayerPrefs.SetInt("Player07", Player07);
		PlayerPrefs.SetInt("Player08", Player08);
		PlayerPrefs.SetInt("Player09", Player09);
		PlayerPrefs.SetInt("Player10", Player10);
	}
}
