/*
 * Looks up Target_Y once at start, then each frame slides this object along world X at 4 units per
 * second toward the target's X, stopping within 0.01 of it.
 */
using UnityEngine;

[System.Serializable]
public class LookAt : MonoBehaviour
{
public Transform target;
public LookAt ()
{
}
public void Start ()
{
// If no object is named Target_Y, Find returns null and this line throws.
target = GameObject.Find("Target_Y").transform;
}
public void Update ()
{
Vector3 rightPosition;
Vector3 leftPosition;
if(!(transform.position.x >= target.transform.position.x - 0.01f))
{
rightPosition = transform . position;
rightPosition.x += 4 * Time . deltaTime;
transform.position = rightPosition;
}
if(!(transform.position.x <= target.transform.position.x + 0.01f))
{
leftPosition = transform . position;
leftPosition.x -= 4 * Time . deltaTime;
transform.position = leftPosition;
}
}
}
