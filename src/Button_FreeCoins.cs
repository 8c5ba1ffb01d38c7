/*
 * Clicking spawns the watch-movie prompt prefab, then destroys this button's own object.
 */
using UnityEngine;

public class Button_FreeCoins : MonoBehaviour {
	public  GameObject question_WatchMovie;
	public void  Button (){
		Instantiate(question_WatchMovie);
		Destroy(gameObject);
	}
	public void  Main (){}
}
