/*
 * At Start, spawns the challenger prefab for the current level (level 1 uses index 0), names it,
 * and moves it to this emitter's x and z, keeping the prefab's height.
 */
using UnityEngine;

public class Challenger_Emitter : MonoBehaviour
{

    public GameObject[] challenger;

    public void Start()
    {
        GameObject challengerObject = (GameObject)Instantiate(challenger[Controller.level - 1]);
        challengerObject.transform.name = "Challenger"; 
        Vector3 position = challengerObject.transform.position;
        position.x = transform.position.x;
        position.z = transform.position.z;
        challengerObject.transform.position = position;
    }
}
