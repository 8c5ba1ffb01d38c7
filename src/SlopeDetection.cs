/*
 * Each frame, casts a ray straight down up to 1000 units against someCollider only and tilts this
 * object so its up axis matches the hit surface's normal.
 */
using UnityEngine;

[System.Serializable]
public class SlopeDetection : MonoBehaviour
{
public Collider someCollider;
public SlopeDetection ()
{
}
public void Start ()
{
}
public void Update ()
{
RaycastHit hit = new RaycastHit();
Ray downRay = new Ray(transform.position, Vector3.down);
if(someCollider.Raycast(downRay, out hit, 1000))
transform.rotation = Quaternion . FromToRotation ( transform.up , hit.normal) * transform.rotation;
}
}
