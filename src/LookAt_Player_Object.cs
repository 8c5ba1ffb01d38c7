/*
 * Finds Target_X once at start and turns this object to face it every frame.
 */
using UnityEngine;

[System.Serializable]
public class LookAt_Player_Object : MonoBehaviour
{
public Transform target;
public LookAt_Player_Object ()
{
}
public void Start ()
{
target = GameObject.Find("Target_X").transform;
}
public void Update ()
{
transform . LookAt ( target );
}
}
