/*
 * Spawns the board prefab for Controller.Player under this object; Player must be at least 1,
 * since index Player - 1 is used.
 */
using UnityEngine;

[System.Serializable]
public class Skate_Instantiate : MonoBehaviour
{
public GameObject[] skate;
public Skate_Instantiate ()
{
}
public void Start ()
{
GameObject skateObject = (GameObject)Instantiate ( skate [ Controller . Player - 1 ] );
skateObject . transform . parent = transform;
}
}
