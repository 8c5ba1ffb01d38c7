/*
 * On start, an even chance to mirror the object by setting x scale to -1.
 */
using UnityEngine;

public class FlipObject : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if(Random.Range(1,3)==1){
			
			Vector3 scale = transform.localScale;
			scale.x = -1;
			transform.localScale = scale;
		}
	}
}
