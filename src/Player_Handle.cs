/*
 * Drives the rider each frame: it derives a top speed from Controller.Player and the shared
 * acceleration factor, sets front-wheel motor torque against that cap, brakes once crashed, steers
 * and rolls the body from the accelerometer, and clamps X between two limits. Holding mouse button
 * 0 raises acceleration toward 2 and starts the wheelie animation; releasing lowers it toward 1
 * and returns to the run animation. The coroutines for crash, fall, finish, score and look check
 * Controller.canPlay and the static crashed flag, play a sound, and after a delay spawn a table or
 * popup.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Player_Handle : MonoBehaviour
{
public GameObject[] player;
public WheelCollider wheel_front;
public WheelCollider wheel_rear;
public GameObject player_Object;
public GameObject scoretable_next;
public GameObject scoretable_ending;
public GameObject scoretable_restart;
public GameObject shadow;
public GameObject score_medium;
public GameObject score_big;
public AudioClip audio_finish;
public AudioClip audio_jump;
public AudioClip audio_land;
public AudioClip audio_crash;
public AudioClip audio_fall;
public AudioClip audio_score;
public AudioClip audio_surpass;
public AudioClip audio_powerup;
public GameObject effect_crash;
/// <summary>
/// These statics hold one value shared by every reader; Start clears fall, crashed and jumping, but
/// crouching and wheelie keep their last value.
/// </summary>
[System.NonSerialized] public static bool fall = false;
[System.NonSerialized] public static bool crashed = false;
[System.NonSerialized] public static bool jumping = false;
[System.NonSerialized] public static bool crouching = false;
public bool looking = false;
/// <summary>
/// Raised by 0.4 per second while touching and lowered by 1 per second otherwise, so it stays near
/// 1 to 2; it scales top speed and engine pitch and is not reset in Start.
/// </summary>
[System.NonSerialized] public static float acceleration = 1.0f;
[System.NonSerialized] public static float speed = 4.0f;
public float zRot = 0.0f;
public float zRot2 = 0.0f;
public float side_limit_right = 3.128f;
public float side_limit_left = 0.204f;
public float turbo = 4.0f;
public float acceleration_show = 1.0f;
public bool touch = false;
public float speed_show = 4.0f;
public float speed_top = 10.0f;
public float speed_max = 10.0f;
[System.NonSerialized] public static bool wheelie = false;
public float wheelie_check = 0;
public float crash_z = 0.0f;
public Player_Handle ()
{
side_limit_right = 3.128f;
side_limit_left = 0.204f;
turbo = 4;
acceleration_show = 1;
speed_show = 4;
speed_top = 10;
speed_max = 10;
}
public IEnumerator Start ()
{
// The 0.2 s wait lets objects named in other Start methods, such as Player_Object_01 from
// Player_Emitter, exist before they are looked up.
yield return new WaitForSeconds (0.2f );
player_Object = GameObject.Find("Player_Object_01");
shadow = GameObject.Find("Player_Shadow");
fall = false;
crashed = false;
jumping = false;
speed = 4;
speed_max = 4;
touch = false;
}
public void Update ()
{
// Top speed is 200 for Player 1, rising 10 per index to 280 for Player 9, then 300 for Player 10,
// times acceleration; e.g. Player 3 at acceleration 1.5 gives 330. Other values leave speed_top
// unchanged.
if(Controller . Player == 1)
speed_top = 200 * acceleration;
if(Controller . Player == 2)
speed_top = 210 * acceleration;
if(Controller . Player == 3)
speed_top = 220 * acceleration;
if(Controller . Player == 4)
speed_top = 230 * acceleration;
if(Controller . Player == 5)
speed_top = 240 * acceleration;
if(Controller . Player == 6)
speed_top = 250 * acceleration;
if(Controller . Player == 7)
speed_top = 260 * acceleration;
if(Controller . Player == 8)
speed_top = 270 * acceleration;
if(Controller . Player == 9)
speed_top = 280 * acceleration;
if(Controller . Player == 10)
speed_top = 300 * acceleration;
if(Controller . canPlay )
speed_max = speed_top;
// Outside play the cap drops to 20.
if(!Controller . canPlay )
speed_max = 20;
// speed is the squared velocity magnitude, so the cap is in squared units too: a cap of 200 means
// about 14.1 units per second.
speed = rigidbody . velocity . sqrMagnitude;
speed_show = speed;
// Above the cap the front wheel drives backward at -200 unless crashed; at or below it, torque is
// 200 when acceleration exceeds 1.4 and 80 otherwise.
if(!( speed <= speed_max ))
{
if(!crashed )
wheel_front.motorTorque = -200;
}
  else
{
if(!( acceleration <= 1.4f ))
wheel_front.motorTorque = 200;
if(!( acceleration > 1.4f ))
wheel_front.motorTorque = 80;
}
// Both wheels brake once crashed; nothing in this class releases the brakes.
if(crashed)
{
wheel_front.brakeTorque = 200;
wheel_rear.brakeTorque = 200;
}
float tiltAngle;
Vector3 lockedPosition;
Vector3 steeredPosition;
Vector3 rightPosition;
Vector3 leftPosition;
// While Controller.crashed is set, Z is held at crash_z, the value Crash recorded, or 0 if Crash
// never ran.
if(Controller . crashed )
{
lockedPosition = transform.position;
lockedPosition.z = crash_z;
transform.position = lockedPosition;
}
acceleration_show = acceleration;
// Pitch is 1 below acceleration 1.02, otherwise acceleration / 1.2; e.g. 1.8 gives 1.5.
if(!( acceleration >= 1.02f ))
 audio . pitch = 1;
  else
 audio . pitch = acceleration / 1.2f;
if(Controller . canPlay )if(!crashed)
{
steeredPosition = transform . position;
// Sideways speed is 15 × tilt per second, and the body eases toward a roll of -90 × tilt degrees,
// e.g. tilt 0.5 targets -45°. The rotation is replaced by this Z-only angle, dropping X and Y.
steeredPosition.x += Input . acceleration . x * Time . deltaTime * 15;
transform.position = steeredPosition;
tiltAngle = -Input . acceleration . x * 90f;
zRot = Mathf . Lerp ( zRot , tiltAngle , Time . deltaTime * 5f );
transform . rotation = Quaternion . Euler ( new Vector3 ( 0, 0, zRot ) );
}
// Accelerate sets wheelie, so while held only the first frame starts it, until NotAccelerate
// clears wheelie on release.
if(Input . GetMouseButton ( 0 ))if(!wheelie)
{
touch = true;
StartCoroutine_Auto(Accelerate ());
}
if(!Input . GetMouseButton ( 0 ))
{
touch = false;
NotAccelerate ();
}
// Going from 1 to 2 takes 2.5 s of holding; falling back from 2 to 1 takes 1 s.
if(touch )if(!( acceleration >= 2 ))
acceleration += ( 0.4f * Time . deltaTime );
if(!touch)if(!( acceleration <= 1 ))
acceleration -= ( 1 * Time . deltaTime );
// Crossing a limit snaps X 0.1 back inside it; e.g. x 3.2 becomes 3.028.
if(!( transform . position . x < side_limit_right ))
{
rightPosition = transform.position;
rightPosition.x = side_limit_right - 0.1f;
transform.position = rightPosition;
}
if(!( transform . position . x > side_limit_left ))
{
leftPosition = transform.position;
leftPosition.x = side_limit_left + 0.1f;
transform.position = leftPosition;
}
}
/// <summary>
/// Stops play and plays the finish sound; after 1 s, levels up to 12 show the next-level table,
/// while beyond 12 the level resets to 1 and the ending table appears.
/// </summary>
public IEnumerator Finish_Win ()
{
Controller . canPlay = false;
Controller . finished = true;
audio . Stop ();
audio . PlayOneShot ( audio_finish );
yield return new WaitForSeconds (1 );
if(Controller . level <= 12 )
Instantiate ( scoretable_next );
if(Controller . level > 12 )
{
Controller.level = 1;
Instantiate ( scoretable_ending );
}
}
/// <summary>
/// Same stop and sound as a win, then the restart table after 1 s.
/// </summary>
public IEnumerator Finish_Lose ()
{
Controller . canPlay = false;
Controller . finished = true;
audio . Stop ();
audio . PlayOneShot ( audio_finish );
yield return new WaitForSeconds (1 );
Instantiate ( scoretable_restart );
}
/// <summary>
/// Sound and popup come at once, but 100 × Controller.times is added 0.5 s later without checking
/// play state again.
/// </summary>
public IEnumerator Score ()
{
if(Controller . canPlay )if(!crashed)
{
audio . PlayOneShot ( audio_score );
Instantiate ( score_medium );
yield return new WaitForSeconds (0.5f);
Controller . score += ( 100 * Controller . times );
}
}
/// <summary>
/// Works like Score, with the surpass sound instead.
/// </summary>
public IEnumerator Surpass ()
{
if(Controller . canPlay )if(!crashed)
{
audio . PlayOneShot ( audio_surpass );
Instantiate ( score_medium );
yield return new WaitForSeconds (0.5f);
Controller . score += ( 100 * Controller . times );
}
}
/// <summary>
/// After 4 s it switches to the accelerate animation if still playing, not crashed and not looking,
/// even if the button was released meanwhile; it never clears wheelie itself.
/// </summary>
public IEnumerator Accelerate ()
{
if(Controller . canPlay )if(!crashed)
{
player_Object . animation . CrossFade ( "Player_01_Wheelie" );
wheelie = true;
yield return new WaitForSeconds (4);
if(Controller . canPlay )if(!crashed)if(!looking)
player_Object . animation . CrossFade ( "Player_01_Accelerate" );
}
}
public void NotAccelerate ()
{
if(Controller . canPlay )if(!crashed)
{
wheelie = false;
player_Object . animation . CrossFade ( "Player_01_Run" );
}
}
/// <summary>
/// Sets looking for 2 s; the look animation starts after 1 s and blends back to accelerate after 2
/// s. While looking is set, Accelerate skips its switch.
/// </summary>
public IEnumerator Look ()
{
if(Controller . canPlay )if(!crashed)
{
looking = true;
yield return new WaitForSeconds (1);
if(Controller . canPlay )if(!crashed)
player_Object . animation . CrossFade ( "Player_01_Look" , 0.2f );
yield return new WaitForSeconds (1);
looking = false;
if(Controller . canPlay )if(!crashed)
player_Object . animation . CrossFade ( "Player_01_Accelerate" , 0.2f );
}
}
/// <summary>
/// Clears Controller.canPlay, so a second call does nothing. It records Z for the lock in Update,
/// spawns the effect at the rider, plays the crash animation and destroys the shadow; after 1 s the
/// restart table appears unless the level already finished.
/// </summary>
public IEnumerator Crash ()
{
if(Controller . canPlay )
{
crash_z = transform.position.z;
GameObject effectObject = (GameObject)Instantiate ( effect_crash );
effectObject.transform.position = transform.position;
Controller.canPlay = false;
crashed = true;
audio.Stop ();
audio.PlayOneShot ( audio_crash );
player_Object.animation.Play ( "Player_01_Crash" );
Destroy (shadow );
yield return new WaitForSeconds (1 );
if(!Controller . finished )
Instantiate ( scoretable_restart );
}
}
/// <summary>
/// Sent by Fall_Detector. Runs once, like Crash: play stops and the restart table follows after 1 s.
/// </summary>
public IEnumerator Fall ()
{
if(Controller . canPlay )
{
// Unlike Crash, it leaves crashed false, so Update does not brake the wheels.
fall = true;
Controller.canPlay = false;
audio.Stop ();
audio.PlayOneShot ( audio_fall );
yield return new WaitForSeconds (1 );
if(!Controller . finished )
Instantiate ( scoretable_restart );
}
}
}
