using UnityEngine;

public class Challenger_Emitter : MonoBehaviour
{

    public GameObject[] challenger;

    public void Start()
    {
        // Level 1 spawns element 0; a level past the array length throws.
        GameObject _challenger = (GameObject)Instantiate(challenger[Controller.level - 1]);
        _challenger.transform.name = "Challenger"; 
        // Takes x and z from the emitter, keeping the prefab's y.
        Vector3 position = _challenger.transform.position;
        position.x = transform.position.x;
        _challenger.transform.position = position;
        position = _challenger.transform.position;
        position.z = transform.position.z;
        _challenger.transform.position = position;
    }
}
