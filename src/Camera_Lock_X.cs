/*
 * Pins this object's world X at 2 every frame, leaving Y and Z free.
 */
using UnityEngine;

[System.Serializable]
public class Camera_Lock_X : MonoBehaviour
{
public Camera_Lock_X ()
{
}
public void Start ()
{
}
public void Update ()
{
Vector3 position = transform.position;
position.x = 2;
transform.position = position;
}
}
