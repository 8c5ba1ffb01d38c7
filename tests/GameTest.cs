/*
 * Shared base for the xUnit tests. Its constructor returns the engine scene and the Controller and
 * Player_Handle statics set there to launch values. Helpers create named objects, build a race and
 * wait until play is allowed.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with an empty scene and the game's static state as at launch.</summary>
public abstract class GameTest
{
    /// <summary>
    /// Static fields outlive each test instance, so they are reset for every test; with
    /// parallelization disabled, no two tests touch them at once.
    /// </summary>
    protected GameTest()
    {
        Engine.Reset();
        Controller.canPlay = Controller.finished = Controller.crashed = false;
        Controller.level = Controller.times = 1;
        Controller.Player = Controller.score = Controller.rate = Controller.totalAmount = 0;
        Controller.Player02 = Controller.Player03 = Controller.Player04 = Controller.Player05 = Controller.Player06 = 0;
        Controller.Player07 = Controller.Player08 = Controller.Player09 = Controller.Player10 = 0;
        Player_Handle.fall = Player_Handle.crashed = Player_Handle.wheelie = false;
        Player_Handle.acceleration = 1;
    }

    protected static GameObject Object(string name, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    protected static bool Exists(string name) => GameObject.Find(name) != null;

    /// <summary>The race scene of the start, run until play has begun.</summary>
    protected static GameObject Playing(int rider = 1, int level = 1)
    {
        var player = Race.Build(rider, level);
        // The 1.2 seconds cover the start delay; the start test shows play is allowed between 0.3
        // and 1.2 seconds after building.
        Engine.Run(1.2f);
        Assert.True(Controller.canPlay);
        return player;
    }

    /// <summary>
    /// Rider 1's animation; it is found only after a race with rider 1 has been built.
    /// </summary>
    protected static Animation Rider => GameObject.Find("Player_Object_01").animation;
}
