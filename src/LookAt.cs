using UnityEngine;

/// <summary>
/// Slides along X toward the object named Target_Y at 4 units per second.
/// </summary>
[System.Serializable]
public class LookAt : MonoBehaviour
{
public Transform target;
public LookAt ()
{
}
public void Start ()
{
// Throws in Start if no object named Target_Y exists.
target = GameObject.Find("Target_Y").transform;
}
public void Update ()
{
float rightX;
Vector3 rightPosition;
float leftX;
Vector3 leftPosition;
// The 0.01 dead band stops the object from jittering back and forth across the target.
if(!(transform.position.x >= target.transform.position.x - 0.01f))
{
rightX = transform . position . x + 4 * Time . deltaTime;
rightPosition = transform . position;
rightPosition.x = rightX;
transform.position = rightPosition;
}
if(!(transform.position.x <= target.transform.position.x + 0.01f))
{
leftX = transform . position . x - 4 * Time . deltaTime;
leftPosition = transform . position;
leftPosition.x = leftX;
transform.position = leftPosition;
}
}
}
