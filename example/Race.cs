// The start: no Unity runs here, so this does the engine's part through the stand-in
// (stubs/UnityEngine): it builds the race scene in code, runs frames, and feeds touch, tilt and
// trigger contacts read from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Race
{
    /// <summary>
    /// Makes the object, then parents it, then places it, so x, y and z are world coordinates even
    /// under a parent. A prefab object stays out of the scene until a script clones it.
    /// </summary>
    static GameObject Make(string name, bool prefab, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name, prefab);
        g.transform.parent = parent?.transform;
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    /// <summary>Blank placeholders, named after the fields, for the sounds and textures a script holds.</summary>
    static void Placeholders(object script)
    {
        // Fills only fields whose declared type is exactly AudioClip or Texture. Arrays of them,
        // and fields of any other type, keep their value.
        foreach (var f in script.GetType().GetFields())
            if (f.FieldType == typeof(AudioClip) || f.FieldType == typeof(Texture))
            {
                var blank = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
                blank.name = f.Name;
                f.SetValue(script, blank);
            }
    }

    /// <summary>
    /// Each wheel is a child 0.5 up from the world floor and 1 ahead of or behind the body. The
    /// frame loop finds the Rigidbody by walking up from the wheel, so the push lands on this body.
    /// For the player at (1.6, 1, 0), the wheels sit at (1.6, 0.5, ±1). That is 0.5 above Ground,
    /// inside the 0.8 reach of a default wheel.
    /// </summary>
    static Rigidbody Vehicle(GameObject g, bool prefab, out WheelCollider front, out WheelCollider rear)
    {
        var body = g.AddComponent<Rigidbody>();
        body.mass = 100;
        front = Make("Wheel_Front", prefab, g, g.transform.position.x, 0.5f, g.transform.position.z + 1).AddComponent<WheelCollider>();
        rear = Make("Wheel_Rear", prefab, g, g.transform.position.x, 0.5f, g.transform.position.z - 1).AddComponent<WheelCollider>();
        return body;
    }

    /// <summary>Builds the race scene as a level holds it, for the rider (1 to 10) and level (1 to 12); returns the rider.</summary>
    public static GameObject Build(int rider, int level)
    {
        // Set before any component is added, so the Awake of each script added below already finds
        // this race's rider and level.
        Controller.Player = rider;
        Controller.level = level;
        Make("Controller", false).AddComponent<Controller>();
        var player = Make("Player", false, null, 1.6f, 1);
        player.tag = "Player";
        player.AddComponent<AudioSource>();
        // A solid collider. The hit command passes it as the other collider.
        player.AddComponent<Collider>();
        Vehicle(player, false, out var front, out var rear);
        var handle = player.AddComponent<Player_Handle>();
        handle.wheel_front = front;
        handle.wheel_rear = rear;
        // These five are prefabs, so none of them is in the scene until cloned. When a clone
        // appears, it shows up in the new=[...] list.
        handle.scoretable_next = Make("Scoretable_Next", true);
        handle.scoretable_ending = Make("Scoretable_Ending", true);
        handle.scoretable_restart = Make("Scoretable_Restart", true);
        handle.score_medium = Make("Score_Medium", true);
        handle.effect_crash = Make("Effect_Crash", true);
        Placeholders(handle);
        // Index i holds rider i + 1, so riders 1 to 10 map to indexes 0 to 9.
        var riders = new GameObject[10];
        for (int i = 0; i < riders.Length; i++)
        {
            riders[i] = Make("Rider_" + (i + 1), true);
            riders[i].AddComponent<Animation>();
            // Seven material slots, named Slot_0 to Slot_6.
            riders[i].AddComponent<Renderer>().materials = Enumerable.Range(0, 7).Select(m => new Material { name = "Slot_" + m }).ToArray();
            Placeholders(riders[i].AddComponent<Player_Texture>());
            // Each rider gets its own ten board prefabs, Board_1 to Board_10.
            riders[i].AddComponent<Skate_Instantiate>().skate = Enumerable.Range(1, 10).Select(b => Make("Board_" + b, true)).ToArray();
        }
        Make("Player_Emitter", false, player, 1.6f, 1).AddComponent<Player_Emitter>().player = riders;
        Make("Player_Shadow", false, player, 1.6f, 0.01f).AddComponent<PlayerShadow>();
        // One challenger prefab for each of the twelve levels.
        var challengers = new GameObject[12];
        for (int i = 0; i < challengers.Length; i++)
        {
            challengers[i] = Make("Challenger_" + (i + 1), true, null, 0, 1);
            Vehicle(challengers[i], true, out var challengerFront, out var challengerRear);
            var challenger = challengers[i].AddComponent<Challenger>();
            challenger.wheel_front = challengerFront;
            challenger.wheel_rear = challengerRear;
            // A trigger, so wheel ground checks pass through it.
            challengers[i].AddComponent<Collider>().isTrigger = true;
            challengers[i].AddComponent<Challenger_Collision_Detector>();
            Make("Challenger_Object", true, challengers[i]).AddComponent<Animation>();
        }
        Make("Challenger_Emitter", false, null, 2.5f, 0, 5).AddComponent<Challenger_Emitter>().challenger = challengers;
        // Placed 60 units ahead of the player on z.
        var obstacle = Make("Obstacle", false, null, 1.6f, 0.5f, 60);
        obstacle.AddComponent<Rigidbody>();
        obstacle.AddComponent<Collider>();
        obstacle.AddComponent<CollisionDown>();
        obstacle.AddComponent<Destroy_Random>();
        obstacle.AddComponent<FlipObject>();
        // A trigger plane 5 below the ground.
        var fallZone = Make("Fall_Zone", false, null, 1.6f, -5);
        fallZone.AddComponent<Collider>().isTrigger = true;
        fallZone.AddComponent<Fall_Detector>();
        // A collider here is a plane through its position facing its up. Ground is therefore the
        // whole plane y = 0.
        Make("Ground", false).AddComponent<Collider>();
        var score = Make("Score", false);
        score.AddComponent<GUIText>();
        score.AddComponent<Controller_Score_New>();
        // Its x position is printed as indicator.
        Make("HighSpeed", false, null, -0.4f).AddComponent<Controller_HighSpeed_Holder>();
        return player;
    }

    static void Main(string[] args)
    {
        // The first argument is the rider and the second the level; each defaults to 1 when
        // absent.
        var player = Build(args.Length > 0 ? int.Parse(args[0]) : 1, args.Length > 1 ? int.Parse(args[1]) : 1);
        // Marks everything the build made as already seen, so new=[...] lists only objects added
        // later.
        var seen = new HashSet<GameObject>(Engine.scene);
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Splits into at most two parts, so the argument keeps any spaces. For example, "hit
            // Challenger_3(Clone)" gives command "hit" and argument "Challenger_3(Clone)". A blank
            // line gives an empty command and counts as unknown.
            var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            string command = words.Length > 0 ? words[0] : "", argument = words.Length > 1 ? words[1] : "";
            // touch and release hold or lift the finger, and tilt sets only the x of the tilt.
            // wait runs 1/60 s frames, so "wait 1" runs 60 frames. hit sends OnTriggerEnter to a
            // scene object with the player's collider; a name not in the scene falls through to
            // unknown. send sends a message to the player. A number that does not parse throws and
            // ends the run.
            if (command == "touch" || command == "release")
                Input.touch = command == "touch";
            else if (command == "tilt")
                Input.acceleration = new Vector3(float.Parse(argument, CultureInfo.InvariantCulture), 0, 0);
            else if (command == "wait")
                Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture));
            else if (command == "hit" && GameObject.Find(argument) != null)
                GameObject.Find(argument).SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
            else if (command == "send")
                player.SendMessage(argument);
            else
            {
                // An unknown command prints no state line.
                Console.WriteLine("unknown command: " + line);
                continue;
            }
            // HashSet.Add is true only the first time an object is added. So each object is named
            // once, in the state line after it first appears.
            var appeared = Engine.scene.Where(seen.Add).Select(g => g.name).ToList();
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
                "t={0:0.00} canPlay={1} crashed={2} finished={3} speed={4:0.0} acceleration={5:0.00} x={6:0.00} z={7:0.00} score={8} indicator={9:0.00} animation={10} challenger={11:0.0} new=[{12}]",
                Time.time, Controller.canPlay, Controller.crashed, Controller.finished, Player_Handle.speed,
                Player_Handle.acceleration, player.transform.position.x, player.transform.position.z,
                GameObject.Find("Score").GetComponent<GUIText>().text, GameObject.Find("HighSpeed").transform.position.x,
                GameObject.Find("Player_Object_01")?.animation.playing, Challenger.speed, string.Join(", ", appeared)));
        }
    }
}
