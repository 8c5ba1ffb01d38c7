/*
 * Checks the race scene built by Race.Build(rider, level) and the helper components used around
 * it. Covered are start timing, the rider's speed cap and wheel torques, touch and tilt input,
 * crashes, falls, finishes, scoring, challengers, obstacles, cameras, shadows, slope and HUD. Each
 * test advances simulated time with Engine.Frame and Engine.Run and then reads the results. These
 * are transforms, components, played animations, audio shots and Controller or Player_Handle
 * statics. Timing windows are bracketed by two runs, one just short of the expected moment and one
 * just past it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
    [Fact]
    public void RaceStartsAfterTheDelayWithTheRiderAndBoard_Rider0MeansRider1()
    {
        // Rider 0 is expected to be stored as Controller.Player 1 and to load Player_Object_01
        // under Player_Emitter, with the board clone parented to the rider.
        var player = Race.Build(0, 1);
        var handle = player.GetComponent<Player_Handle>();
        Engine.Frame(0.1f);
        var rider = GameObject.Find("Player_Object_01");
        Assert.Equal(1, Controller.Player);
        Assert.Equal("Player_Emitter", rider.transform.parent.name);
        Assert.Same(rider.transform, GameObject.Find("Board_1(Clone)").transform.parent);
        Assert.Null(handle.player_Object);
        // The handle picks up the rider and shadow only between 0.1 and 0.3 s, and play is allowed
        // only after a further 0.9 s.
        Engine.Run(0.2f);
        Assert.Same(rider, handle.player_Object);
        Assert.Same(GameObject.Find("Player_Shadow"), handle.shadow);
        Assert.False(Controller.canPlay);
        Engine.Run(0.9f);
        Assert.True(Controller.canPlay);
    }

    [Fact]
    public void SpeedCapDrivesTheFrontWheel_CrashBrakes_PitchFollowsAcceleration()
    {
        var player = Race.Build(3, 1);
        var handle = player.GetComponent<Player_Handle>();
        Engine.Frame(0.01f);
        // Before play is allowed, at acceleration 1 and speed 5, the cap is expected at 20 and the
        // front wheel torque at -200.
        player.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
        Engine.Frame(0.01f);
        Assert.Equal(20, handle.speed_max);
        Assert.Equal(-200, handle.wheel_front.motorTorque);
        Engine.Run(1.2f);
        // Once playing, acceleration 1.5 at speed 10 is expected to give a cap of 330, torque +200
        // and engine pitch 1.25.
        Player_Handle.acceleration = 1.5f;
        player.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
        Engine.Frame(0.01f);
        Assert.Equal(330, handle.speed_max, 0.01);
        Assert.Equal(200, handle.wheel_front.motorTorque);
        Assert.Equal(1.25, player.GetComponent<AudioSource>().pitch, 0.001);
        // Back at acceleration 1, the same speed gives torque 80, Player_speed of about 100 and
        // pitch 1.
        Player_Handle.acceleration = 1;
        Engine.Frame(0.01f);
        Assert.Equal(80, handle.wheel_front.motorTorque);
        Assert.Equal(100, Controller.Player_speed, 1.0);
        Assert.Equal(1, player.GetComponent<AudioSource>().pitch);
        // A Crash message is expected to set both front and rear brake torque to 200 on the next
        // frame.
        player.SendMessage("Crash");
        Engine.Frame(0.01f);
        Assert.Equal(200, handle.wheel_front.brakeTorque);
        Assert.Equal(200, handle.wheel_rear.brakeTorque);
    }

    [Fact]
    public void TouchRaisesAccelerationIntoAWheelie_ReleaseRunsAgain()
    {
        Playing();
        // Touch starts a wheelie on the very first frame. After 4 s of holding, the rider plays
        // Accelerate with acceleration near 2. 1.5 s after release it runs again with acceleration
        // near 1.
        Input.touch = true;
        Engine.Frame(1 / 60f);
        Assert.Equal("Player_01_Wheelie", Rider.playing);
        Engine.Run(4);
        Assert.Equal("Player_01_Accelerate", Rider.playing);
        Assert.Equal(2, Player_Handle.acceleration, 0.02);
        Input.touch = false;
        Engine.Run(1.5f);
        Assert.Equal("Player_01_Run", Rider.playing);
        Assert.Equal(1, Player_Handle.acceleration, 0.02);
    }

    [Fact]
    public void TiltSteersAndRolls_WithinTheSideLimits()
    {
        var player = Playing();
        float x = player.transform.position.x;
        // A tilt of 0.2 is expected to move x by 0.3 in one 0.1 s frame. After 3 s the rider
        // settles between x 3.02 and 3.128, rolled to about 342 degrees, which is -18. Tilting the
        // other way for 3 s brings it to between 0.204 and 0.36.
        Input.acceleration = new Vector3(0.2f, 0, 0);
        Engine.Frame(0.1f);
        Assert.Equal(x + 0.3, player.transform.position.x, 0.001);
        Engine.Run(3);
        Assert.InRange(player.transform.position.x, 3.02, 3.128);
        Assert.Equal(342, player.transform.eulerAngles.z, 0.5);
        Input.acceleration = new Vector3(-0.2f, 0, 0);
        Engine.Run(3);
        Assert.InRange(player.transform.position.x, 0.204, 0.36);
    }

    [Fact]
    public void ObstacleCrashesOnlyTheRider_HeldThereThenRestart()
    {
        var player = Playing();
        var obstacle = GameObject.Find("Obstacle");
        // The challenger's collider entering the obstacle must leave play running; only the
        // player's collider is expected to stop it.
        obstacle.SendMessage("OnTriggerEnter", GameObject.Find("Challenger").GetComponent<Collider>());
        Assert.True(Controller.canPlay);
        obstacle.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Assert.False(Controller.canPlay);
        // The crash effect appears at the rider's position, and the crash clip is the latest audio
        // shot.
        Assert.Equal(player.transform.position, GameObject.Find("Effect_Crash(Clone)").transform.position);
        Assert.Equal("audio_crash", player.GetComponent<AudioSource>().shots.Last().name);
        Assert.Equal("Player_01_Crash", Rider.playing);
        // Within 0.5 s crashed is set, the rider's z no longer changes and the shadow is gone. The
        // restart table appears only between 0.5 and 1.1 s.
        float z = player.transform.position.z;
        Engine.Run(0.5f);
        Assert.True(Controller.crashed);
        Assert.Equal(z, player.transform.position.z);
        Assert.False(Exists("Player_Shadow"));
        Assert.False(Exists("Scoretable_Restart(Clone)"));
        Engine.Run(0.6f);
        Assert.True(Exists("Scoretable_Restart(Clone)"));
    }

    [Fact]
    public void ChallengerCrashesTheRiderAndItself_NoRestartOnceFinished()
    {
        var player = Playing();
        // The challenger's trigger is expected to crash both the rider and the challenger's own
        // model.
        GameObject.Find("Challenger").SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Assert.True(Player_Handle.crashed);
        Assert.Equal("Player_01_Crash", GameObject.Find("Challenger_Object").animation.playing);
        // Finishing after that crash shows Next and no Restart.
        player.SendMessage("Finish_Win");
        Engine.Run(1.1f);
        Assert.True(Exists("Scoretable_Next(Clone)"));
        Assert.False(Exists("Scoretable_Restart(Clone)"));
    }

    [Fact]
    public void FallStopsPlayOnceThenRestart()
    {
        var player = Playing();
        var zone = GameObject.Find("Fall_Zone");
        // Entering the fall zone twice must still give a single restart table and a single fall
        // sound, so the second entry has no effect.
        zone.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Assert.False(Controller.canPlay);
        Assert.True(Player_Handle.fall);
        Assert.Equal("audio_fall", player.GetComponent<AudioSource>().shots.Single().name);
        zone.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Engine.Run(1.1f);
        Assert.Single(Engine.scene, g => g.name == "Scoretable_Restart(Clone)");
        Assert.Single(player.GetComponent<AudioSource>().shots);
    }

    [Fact]
    public void FinishWinShowsNextUpToLevel12_ThenWrapsToTheEnding_FinishLoseRestarts()
    {
        // Level 12 still leads to Next. With level set to 13, a win resets level to 1 and shows
        // the ending instead of a second Next.
        var player = Playing(1, 12);
        player.SendMessage("Finish_Win");
        Assert.False(Controller.canPlay);
        Assert.True(Controller.finished);
        Assert.Equal("audio_finish", player.GetComponent<AudioSource>().shots.Last().name);
        Engine.Run(1.1f);
        Assert.True(Exists("Scoretable_Next(Clone)"));
        Controller.level = 13;
        player.SendMessage("Finish_Win");
        Engine.Run(1.1f);
        Assert.Equal(1, Controller.level);
        Assert.True(Exists("Scoretable_Ending(Clone)"));
        Assert.Single(Engine.scene, g => g.name == "Scoretable_Next(Clone)");
        // A loss then adds the restart table.
        player.SendMessage("Finish_Lose");
        Engine.Run(1.1f);
        Assert.True(Exists("Scoretable_Restart(Clone)"));
    }

    [Fact]
    public void ScoreAndSurpassAddPointsLater_NoneAfterACrash()
    {
        var player = Playing();
        // With Controller.times at 2, a Score message shows the medium popup and adds 200 points
        // between 0.4 and 0.6 s later. Surpass adds another 200.
        Controller.times = 2;
        player.SendMessage("Score");
        Assert.True(Exists("Score_Medium(Clone)"));
        Engine.Run(0.4f);
        Assert.Equal(0, Controller.score);
        Engine.Run(0.2f);
        Assert.Equal(200, Controller.score);
        player.SendMessage("Surpass");
        Engine.Run(0.6f);
        Assert.Equal(400, Controller.score);
        Assert.Equal(new[] { "audio_score", "audio_surpass" }, player.GetComponent<AudioSource>().shots.Select(clip => clip.name));
        // After Crash, a Score message must leave the score at 400.
        player.SendMessage("Crash");
        player.SendMessage("Score");
        Engine.Run(0.6f);
        Assert.Equal(400, Controller.score);
    }

    [Fact]
    public void LookTurnsTheHeadThenBack()
    {
        var player = Playing();
        // Touch is held so that the animation seen after the look is Accelerate: Look plays by 1.1
        // s and Accelerate is back 1 s later.
        Input.touch = true;
        Engine.Frame(1 / 60f);
        player.SendMessage("Look");
        Engine.Run(1.1f);
        Assert.Equal("Player_01_Look", Rider.playing);
        Engine.Run(1);
        Assert.Equal("Player_01_Accelerate", Rider.playing);
    }

    [Fact]
    public void ChallengerOfTheLevelHoldsItsCapAndLane()
    {
        Race.Build(1, 5);
        // The fifth entry of the challenger list is tagged Level_5 before the first frame. In a
        // level-5 race the spawned challenger is then expected to carry that tag at (2.5, 1, 5).
        GameObject.Find("Challenger_Emitter").GetComponent<Challenger_Emitter>().challenger[4].tag = "Level_5";
        Engine.Frame(0.01f);
        var challenger = GameObject.Find("Challenger");
        var driver = challenger.GetComponent<Challenger>();
        Assert.Equal("Level_5", challenger.tag);
        Assert.Equal(new Vector3(2.5f, 1, 5), challenger.transform.position);
        challenger.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
        Engine.Frame(0.01f);
        // The challenger follows the rider's pattern: cap 20 and torque -200 before play, then cap
        // 420 and torque 200 at speed 10. Placed at x 3.5, it is pulled to x 3.3 within one 0.1 s
        // frame.
        Assert.Equal(20, driver.speed_max);
        Assert.Equal(-200, driver.wheel_front.motorTorque);
        Engine.Run(1.2f);
        Assert.True(challenger.transform.position.z > 5);
        challenger.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
        challenger.transform.position = new Vector3(3.5f, 1, 20);
        Engine.Frame(0.1f);
        Assert.Equal(420, driver.speed_max);
        Assert.Equal(200, driver.wheel_front.motorTorque);
        Assert.Equal(3.3, challenger.transform.position.x, 0.001);
    }

    [Fact]
    public void ObstacleTurnsIntoATriggerAndGoesOnceBehind()
    {
        var player = Race.Build(1, 1);
        var obstacle = GameObject.Find("Obstacle");
        // The obstacle keeps its Rigidbody at 0.9 s and has lost it by 1.1 s, with its collider
        // turned into a trigger.
        Engine.Run(0.9f);
        Assert.NotNull(obstacle.GetComponent<Rigidbody>());
        Engine.Run(0.2f);
        Assert.Null(obstacle.GetComponent<Rigidbody>());
        Assert.True(obstacle.GetComponent<Collider>().isTrigger);
        player.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        // With the rider stopped, z 63.5 keeps the obstacle and z 64.5 removes it, so it is
        // cleared once the rider passes a point between the two.
        player.transform.position = new Vector3(1.6f, 1, 63.5f);
        Engine.Frame(0.01f);
        Assert.True(Exists("Obstacle"));
        player.transform.position = new Vector3(1.6f, 1, 64.5f);
        Engine.Frame(0.01f);
        Assert.False(Exists("Obstacle"));
    }

    [Fact]
    public void ObjectsStartedDuringPlayAreThinnedAndHalfAreMirrored()
    {
        // The 900 objects started before play all remain. Of the 900 started during play, 150 to
        // 250 are expected to survive. Of the 400 FlipObjects, 150 to 250 end with x scale -1 and
        // all others with 1.
        for (int i = 0; i < 900; i++)
            Object("Before").AddComponent<Destroy_Random>();
        Engine.Frame(0.01f);
        Controller.canPlay = true;
        for (int i = 0; i < 900; i++)
            Object("During").AddComponent<Destroy_Random>();
        for (int i = 0; i < 400; i++)
            Object("Flip").AddComponent<FlipObject>();
        Engine.Frame(0.01f);
        Assert.Equal(900, Engine.scene.Count(g => g.name == "Before"));
        Assert.InRange(Engine.scene.Count(g => g.name == "During"), 150, 250);
        var scales = Engine.scene.Where(g => g.name == "Flip").Select(g => g.transform.localScale.x).ToList();
        Assert.InRange(scales.Count(x => x == -1), 150, 250);
        Assert.All(scales, x => Assert.True(x == 1 || x == -1));
    }

    [Fact]
    public void AntiRollBarPushesTheGroundedWheelsApart()
    {
        var car = Object("Car");
        var bar = car.AddComponent<Antiroll_Bar>();
        var forces = car.AddComponent<Rigidbody>().forces;
        Object("Ground").AddComponent<Collider>();
        // Local helper that makes a wheel under the car with suspension distance 1; the left and
        // right wheels are placed at different heights.
        WheelCollider Wheel(float x, float y)
        {
            var wheel = Object("Wheel", x, y).AddComponent<WheelCollider>();
            wheel.suspensionDistance = 1;
            wheel.transform.parent = car.transform;
            return wheel;
        }
        bar.WheelL = Wheel(-1, 0.8f);
        bar.WheelR = Wheel(1, 1.2f);
        Engine.Frame(0.01f);
        // Two opposite forces of 2000 are expected, the first at the left wheel. With the right
        // wheel moved up to y 3, a single force of 3500 remains.
        Assert.Equal(2, forces.Count);
        Assert.Equal(2000, forces[0].force.y, 0.5);
        Assert.Equal(bar.WheelL.transform.position, forces[0].position);
        Assert.Equal(-2000, forces[1].force.y, 0.5);
        bar.WheelR.transform.position = new Vector3(1, 3, 0);
        Engine.Frame(0.01f);
        Assert.Equal(3500, forces.Single().force.y, 0.5);
    }

    [Fact]
    public void CameraPartsFollowTouchTargetsAndTheCrash()
    {
        var lockX = Object("Camera", 5, 1, 1);
        lockX.AddComponent<Camera_Lock_X>();
        var point = Object("Point");
        point.AddComponent<Camera_Point>();
        Object("Target_Y", 1);
        var slider = Object("Slider");
        slider.AddComponent<LookAt>();
        Object("Target_X", 10);
        var looker = Object("Looker");
        looker.AddComponent<LookAt_Player_Object>();
        var view = Object("View");
        view.AddComponent<ViewPoint>();
        // After 2.2 s of touch: the x lock is at 2, the point at z -2, the slider near x 1, the
        // looker turned to 90 degrees and the view at z 0. After release and a crash, 3 s later
        // the point reaches z 0.6 and the view about z 10.
        Input.touch = true;
        Engine.Run(2.2f);
        Assert.Equal(2, lockX.transform.position.x);
        Assert.Equal(-2, point.transform.position.z, 0.02);
        Assert.Equal(1, slider.transform.position.x, 0.07);
        Assert.Equal(90, looker.transform.eulerAngles.y, 0.01);
        Assert.Equal(0, view.transform.position.z);
        Input.touch = false;
        Controller.crashed = true;
        Engine.Run(3);
        Assert.Equal(0.6, point.transform.position.z, 0.02);
        Assert.Equal(10, view.transform.position.z, 0.14);
    }

    [Fact]
    public void OrientationPartsLevelOutOrFollowTheSlope()
    {
        var body = Object("Body");
        var locked = Object("Locked");
        locked.AddComponent<LockAngles>();
        var shadow = Object("Player_Shadow");
        shadow.AddComponent<PlayerShadow>();
        var upright = Object("Shadow");
        upright.AddComponent<Shadow>();
        foreach (var part in new[] { locked, shadow, upright })
            part.transform.parent = body.transform;
        // The body is turned on all three axes. LockAngles and PlayerShadow end at identity world
        // rotation, with |w| 1. Shadow keeps only the 30-degree yaw and stays upright.
        // SlopeDetection lines its up vector with the 30-degree tilted ground.
        body.transform.rotation = Quaternion.Euler(new Vector3(10, 30, 20));
        var ground = Object("Ground");
        ground.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 30));
        var slope = Object("Slope", 0, 5);
        slope.AddComponent<SlopeDetection>().someCollider = ground.AddComponent<Collider>();
        Engine.Frame(0.01f);
        Assert.Equal(1, System.Math.Abs(locked.transform.rotation.w), 0.0001);
        Assert.Equal(1, System.Math.Abs(shadow.transform.rotation.w), 0.0001);
        Assert.Equal(30, upright.transform.eulerAngles.y, 0.01);
        Assert.Equal(1, upright.transform.up.y, 0.0001);
        Assert.Equal(0, (slope.transform.up - ground.transform.up).sqrMagnitude, 0.0001);
    }

    [Fact]
    public void HudShowsTheScoreUntilTheCrashAndSlidesTheSpeedIndicator()
    {
        var text = Object("Score").AddComponent<GUIText>();
        text.gameObject.AddComponent<Controller_Score_New>();
        var indicator = Object("HighSpeed", -0.4f);
        indicator.AddComponent<Controller_HighSpeed_Holder>();
        // While playing, the text shows score 300 and the indicator sits at x 0.5 for speed 50.
        // After the crash the text keeps 300 despite a score of 400, and the indicator slides back
        // near -0.4 for speed 10.
        Controller.canPlay = true;
        Controller.score = 300;
        Controller.Player_speed = 50;
        Engine.Run(0.5f);
        Assert.Equal("300", text.text);
        Assert.Equal(0.5f, indicator.transform.position.x);
        Controller.canPlay = false;
        Controller.crashed = true;
        Controller.score = 400;
        Controller.Player_speed = 10;
        Engine.Run(0.5f);
        Assert.Equal("300", text.text);
        Assert.InRange(indicator.transform.position.x, -0.47, -0.4);
    }

    [Fact]
    public void RiderWearsTheCapTeeAndPantsOfItsNumber()
    {
        // Rider 7 is expected to wear tee_07 in slot 0, cap_07 in slot 5 and pants_04 in slot 6.
        Race.Build(7, 1);
        Engine.Frame(0.01f);
        var materials = GameObject.Find("Player_Object_01").GetComponent<Renderer>().materials;
        Assert.Equal(new[] { "tee_07", "cap_07", "pants_04" }, new[] { 0, 5, 6 }.Select(slot => materials[slot].mainTexture.name));
    }
}
