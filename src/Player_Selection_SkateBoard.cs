/*
 * Destroys any existing Player_SkateBoard, then takes that name itself.
 */
using UnityEngine;

[System.Serializable]
public class Player_Selection_SkateBoard : MonoBehaviour
{
public Player_Selection_SkateBoard ()
{
}
public void Start ()
{
Destroy ( GameObject.Find("Player_SkateBoard") );
transform.name = "Player_SkateBoard";
}
}
