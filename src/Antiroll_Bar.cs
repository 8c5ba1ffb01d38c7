/*
 * Each physics step, measures how far each wheel's suspension is extended and pushes the body down
 * at one wheel and up at the other by the difference, resisting roll.
 */
using UnityEngine;

[System.Serializable]
public class Antiroll_Bar : MonoBehaviour
{
public WheelCollider WheelL;
public WheelCollider WheelR;
public float AntiRoll = 5000.0f;
public Antiroll_Bar ()
{
AntiRoll = 5000;
}
public void Update ()
{
}
public void FixedUpdate ()
{
WheelHit hit = new WheelHit();
// An airborne wheel keeps travel 1, fully extended, but gets no force below.
float travelL = 1.0f;
float travelR = 1.0f;
bool groundedL = WheelL.GetGroundHit(out hit);
if(groundedL)
travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
bool groundedR = WheelR.GetGroundHit(out hit);
if(groundedR)
travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
// Example: travelL 0.7 and travelR 0.3 give 0.4 × 5000 = 2000, pushing the left side down and the
// right up by 2000.
float antiRollForce = (travelL - travelR) * AntiRoll;
if(groundedL)
rigidbody.AddForceAtPosition(WheelL.transform.up * -antiRollForce, WheelL.transform.position);
if(groundedR)
rigidbody.AddForceAtPosition(WheelR.transform.up * antiRollForce, WheelR.transform.position);
}
}
