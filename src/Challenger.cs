/*
 * Each frame, sets a speed cap from Controller.level and Controller.canPlay, compares the body's
 * measured speed against it to switch front-wheel torque between forward and reverse, and eases
 * the object back inside an x band. The measured value is also written to a static field shared by
 * all instances.
 */
using UnityEngine;

public class Challenger : MonoBehaviour
{
    // assign the who you wanna follow
    public GameObject player;
    // assign wheels if you want
    public WheelCollider wheel_front;
    public WheelCollider wheel_rear;
    public float speed_show = 4;
    public float speed_top = 10;
    public float speed_max = 10;
    float left_limit = 0.08F;
    float right_limit = 3.17F;

    public static float speed = 4;

    public void Start()
    {
        // find player
        player = GameObject.Find("Player");
    }

    void Update()
    {

        // Levels 1 to 12 map to caps from 360 to 560; any other level leaves speed_top at its last
        // value, initially 10.
        if (Controller.level == 1)
            speed_top = 360;
        if (Controller.level == 2)
            speed_top = 380;
        if (Controller.level == 3)
            speed_top = 390;
        if (Controller.level == 4)
            speed_top = 400;
        if (Controller.level == 5)
            speed_top = 420;
        if (Controller.level == 6)
            speed_top = 440;
        if (Controller.level == 7)
            speed_top = 460;
        if (Controller.level == 8)
            speed_top = 480;
        if (Controller.level == 9)
            speed_top = 500;
        if (Controller.level == 10)
            speed_top = 520;
        if (Controller.level == 11)
            speed_top = 540;
        if (Controller.level == 12)
            speed_top = 560;
        if (Controller.canPlay == true)
        {
            speed_max = speed_top;
        }
        else
        {
            speed_max = 20;
        }

        // sqrMagnitude is squared speed, so a velocity of 20 gives 400, which exceeds the level-3
        // cap of 390 and selects reverse torque.
        speed = rigidbody.velocity.sqrMagnitude;
        speed_show = speed;
        if (speed > speed_max)
            wheel_front.motorTorque = -200;
        else
            wheel_front.motorTorque = 200;
        // Outside the 0.08 to 3.17 band the object drifts back at 2 units per second rather than
        // snapping to the limit.
        if (transform.position.x > right_limit)
        {
            Vector3 position = transform.position;
            position.x -= 2 * Time.deltaTime;
            transform.position = position;
        }
        if (transform.position.x < left_limit)
        {
            Vector3 position = transform.position;
            position.x += 2 * Time.deltaTime;
            transform.position = position;
        }
    }
}
