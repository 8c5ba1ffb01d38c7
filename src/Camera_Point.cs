using UnityEngine;

/// <summary>
/// Holding a touch eases this object back to local Z -2. Releasing it returns the object to local Z
/// 0.6.
/// </summary>
[System.Serializable]
public class Camera_Point : MonoBehaviour
{
public Camera_Point ()
{
}
public void Update ()
{
float backZ;
Vector3 backPosition;
float forwardZ;
Vector3 forwardPosition;
if(Input . GetMouseButton ( 0 ))
if(!(transform . localPosition . z <= -2))
{
// The move is in world Z while the limit is checked in local Z, so both assume the parent is not
// rotated.
backZ = transform . position . z - 1 * Time . deltaTime;
backPosition = transform . position;
backPosition.z = backZ;
transform.position = backPosition;
}
if(!Input . GetMouseButton ( 0 ))
if(!(transform . localPosition . z >= 0.6f))
{
forwardZ = transform . position . z + 1 * Time . deltaTime;
forwardPosition = transform . position;
forwardPosition.z = forwardZ;
transform.position = forwardPosition;
}
}
}
