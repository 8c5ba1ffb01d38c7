/*
 * After a crash, moves this object along world Z at 8 units per second until its local Z reaches
 * 10.
 */
using UnityEngine;

[System.Serializable]
public class ViewPoint : MonoBehaviour
{
public ViewPoint ()
{
}
public void Update ()
{
if(Controller . crashed )
{
Vector3 position;
if(!(transform . localPosition . z >= 10))
{
position = transform . position;
position.z += 8 * Time . deltaTime;
transform.position = position;
}
}
}
}
