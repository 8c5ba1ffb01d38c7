/*
 * Resets all three Euler angles to zero each frame, so this object stays world-aligned however its
 * parent tilts.
 */
using UnityEngine;

[System.Serializable]
public class PlayerShadow : MonoBehaviour
{
public PlayerShadow ()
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
