/*
 * Spawns the prefab for the chosen Controller.Player under this object and names it, so
 * Player_Handle can find it by that name.
 */
using UnityEngine;

[System.Serializable]
public class Player_Emitter : MonoBehaviour
{
public GameObject[] player;
public Player_Emitter ()
{
}
public void Start ()
{
// Player is 1-based; 0 is promoted to 1, so array index 0 is used.
if(Controller . Player == 0)
Controller.Player = 1;
GameObject playerObject = (GameObject)Instantiate ( player [ Controller . Player - 1 ] );
playerObject . transform . parent = transform;
playerObject.name = "Player_Object_01";
}
}
