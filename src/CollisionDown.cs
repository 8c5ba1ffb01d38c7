/*
 * Lets an object fall under physics for one second, then makes it a trigger that sends the player
 * "Crash" on contact, and destroys it once it falls behind the player.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CollisionDown : MonoBehaviour {

	public GameObject player;

	// Use this for initialization
	public IEnumerator Start () {
		player = GameObject.Find("Player");
		yield return new WaitForSeconds(1);
		Destroy(GetComponent<Rigidbody>());
		GetComponent<Collider>().isTrigger = true;
	}

	public void OnTriggerEnter(Collider other){

		if(other.tag == "Player"){

			other.SendMessage("Crash", SendMessageOptions.DontRequireReceiver);

		}
	}

	// Update is called once per frame
	public void Update () {

		// Kept only while more than 4 units ahead of the player's z minus 4; player at z=10 gives
		// threshold 6, so an object at z=5 is destroyed.
		if(transform.position.z > player.transform.position.z - 4){}
		else{Destroy(this.gameObject);}

	}
}
