/*
 * When an object tagged Player enters this trigger, it gets a Crash message that needs no
 * receiver, and the challenger object found by name at Start plays its crash animation.
 */
using UnityEngine;

public class Challenger_Collision_Detector : MonoBehaviour
{

    public GameObject player;
    public GameObject challenger_object;

    public void Start()
    {
        challenger_object = GameObject.Find("Challenger_Object");
        player = GameObject.Find("Player");
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            other.SendMessage("Crash", SendMessageOptions.DontRequireReceiver);
            challenger_object.animation.Play("Player_01_Crash");
        }
             
    }
}
