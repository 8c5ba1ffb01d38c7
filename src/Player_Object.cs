/*
 * Renames this object Player_Object and reparents it under the object named Player.
 */
using UnityEngine;

[System.Serializable]
public class Player_Object : MonoBehaviour
{
public GameObject player;
public Player_Object ()
{
}
public void Start ()
{
player = GameObject . Find ( "Player" );
gameObject.name = "Player_Object";
transform . parent = player.transform;
}
}
