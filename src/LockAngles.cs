/*
 * Forces all three Euler angles of this object back to zero every frame, so it keeps world
 * orientation however its parent turns.
 */
using UnityEngine;

[System.Serializable]
public class LockAngles : MonoBehaviour
{
public LockAngles ()
{
}
public void Start ()
{
}
public void Update ()
{
Vector3 anglesX = transform.eulerAngles;
anglesX.x = 0;
transform.eulerAngles = anglesX;
Vector3 anglesY = transform.eulerAngles;
anglesY.y = 0;
transform.eulerAngles = anglesY;
Vector3 anglesZ = transform.eulerAngles;
anglesZ.z = 0;
transform.eulerAngles = anglesZ;
}
}
