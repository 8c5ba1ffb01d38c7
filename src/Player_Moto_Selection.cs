/*
 * Moves this object under Player_Object_Holder, destroys the previous Player_Object_Selection and
 * takes that name, so one selection remains.
 */
using UnityEngine;

[System.Serializable]
public class Player_Moto_Selection : MonoBehaviour
{
public Player_Moto_Selection ()
{
}
public void Start ()
{
Transform holder = GameObject . Find ( "Player_Object_Holder" ) . transform;
transform . parent = holder;
Destroy ( GameObject.Find("Player_Object_Selection") );
transform.name = "Player_Object_Selection";
}
}
