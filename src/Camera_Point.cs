/*
 * Slides this object along world Z at 1 unit per second: back while mouse button 0 is held, until
 * local Z reaches -2, and forward when released, until local Z reaches 0.6.
 */
using UnityEngine;

[System.Serializable]
public class Camera_Point : MonoBehaviour
{
public Camera_Point ()
{
}
public void Update ()
{
Vector3 backPosition;
Vector3 forwardPosition;
if(Input . GetMouseButton ( 0 ))
if(!(transform . localPosition . z <= -2))
{
backPosition = transform . position;
backPosition.z -= 1 * Time . deltaTime;
transform.position = backPosition;
}
if(!Input . GetMouseButton ( 0 ))
if(!(transform . localPosition . z >= 0.6f))
{
forwardPosition = transform . position;
forwardPosition.z += 1 * Time . deltaTime;
transform.position = forwardPosition;
}
}
}
