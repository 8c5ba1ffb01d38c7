/*
 * Zeroes X and Z rotation each frame, keeping only the Y heading, so this object stays flat while
 * turning.
 */
using UnityEngine;

[System.Serializable]
public class Shadow : MonoBehaviour
{
public Shadow ()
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
Vector3 anglesZ = transform.eulerAngles;
anglesZ.z = 0;
transform.eulerAngles = anglesZ;
}
}
