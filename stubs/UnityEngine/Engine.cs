// Stand-in for the Unity engine (4.x API), which cannot run here: the frame loop, coroutines and plain
// physics that the engine runs itself, the host's part that drives them, and small static services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

/// <summary>The host's part: runs frames of the one scene, loads a new scene or starts afresh.</summary>
public static class Engine
{
    public static readonly List<GameObject> scene = new List<GameObject>();
    internal static readonly List<Object> doomed = new List<Object>();
    static readonly List<Routine> routines = new List<Routine>();
    static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
    static double now;

    internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double wake; }

    internal static List<T> All<T>() => scene.SelectMany(g => g.components).OfType<T>().ToList();

    /// <summary>Start before the first Update, FixedUpdate, physics, Update, coroutines, then Destroy.</summary>
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time = (float)(now += deltaTime);
        for (var waiting = All<MonoBehaviour>().Where(b => !b.started).ToList(); waiting.Count > 0;
             waiting = All<MonoBehaviour>().Where(b => !b.started).ToList())
            foreach (var b in waiting)
            {
                b.started = true;
                Call(b, "Start", null);
            }
        var behaviours = All<MonoBehaviour>();
        foreach (var body in All<Rigidbody>())
            body.forces.Clear();
        foreach (var b in behaviours)
            Call(b, "FixedUpdate", null);
        foreach (var wheel in All<WheelCollider>())
        {
            var holder = wheel.transform;
            while (holder != null && holder.GetComponent<Rigidbody>() == null)
                holder = holder.parent;
            if (holder == null)
                continue;
            var body = holder.GetComponent<Rigidbody>();
            float push = deltaTime / wheel.radius / body.mass;
            body.velocity += wheel.transform.rotation * new Vector3(0, 0, wheel.motorTorque * push);
            float speed = MathF.Sqrt(body.velocity.sqrMagnitude);
            if (speed > 0)
                body.velocity *= MathF.Max(0, speed - wheel.brakeTorque * push) / speed;
        }
        foreach (var body in All<Rigidbody>())
            body.transform.position += body.velocity * deltaTime;
        foreach (var b in behaviours)
            Call(b, "Update", null);
        foreach (var r in routines.ToList())
            if (!r.owner.gameObject.live || !r.owner.gameObject.components.Contains(r.owner))
                routines.Remove(r);
            else if (r.wake <= now + 1e-6)
            {
                routines.Remove(r);
                Resume(r);
            }
        foreach (var o in doomed)
            if (o is Component c)
                c.gameObject.components.Remove(c);
            else
                Remove((GameObject)o);
        doomed.Clear();
    }

    public static void Run(float seconds, float deltaTime = 1 / 60f)
    {
        for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--)
            Frame(deltaTime);
    }

    /// <summary>Removes every object but those passed to DontDestroyOnLoad; the host then builds the new scene.</summary>
    public static void LoadLevel()
    {
        foreach (var g in scene.Where(g => g.transform.parent == null && !g.kept).ToList())
            Remove(g);
    }

    /// <summary>A fresh start: no objects, coroutines, saved prefs or input, and the clock at 0.</summary>
    public static void Reset()
    {
        scene.ForEach(g => g.live = false);
        scene.Clear();
        doomed.Clear();
        routines.Clear();
        Time.time = (float)(now = 0);
        Input.touch = false;
        Input.acceleration = new Vector3(0, 0, 0);
        PlayerPrefs.DeleteAll();
    }

    static void Remove(GameObject g)
    {
        g.transform.parentTransform?.children.Remove(g.transform);
        foreach (var d in g.Tree().ToList())
        {
            d.live = false;
            scene.Remove(d);
        }
    }

    /// <summary>Calls a message, public or not; one that returns IEnumerator runs as a coroutine.</summary>
    internal static bool Call(MonoBehaviour b, string name, object value)
    {
        var key = (b.GetType(), name);
        if (!methods.TryGetValue(key, out var method))
            methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (method == null)
            return false;
        var args = method.GetParameters().Length == 0 ? null : new[] { value };
        if (method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
            b.StartCoroutine(routine);
        return true;
    }

    /// <summary>Runs a coroutine to its next yield; WaitForSeconds counts game time.</summary>
    internal static void Resume(Routine r)
    {
        if (!r.body.MoveNext())
            return;
        r.wake = now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
        routines.Add(r);
    }
}

public static class Time
{
    public static float deltaTime, time;
}

public static class Input
{
    /// <summary>The host's part: a finger on the screen (read as mouse button 0) and the tilt.</summary>
    public static bool touch;
    public static Vector3 acceleration;

    public static bool GetMouseButton(int button) => button == 0 && touch;
}

public static class Random
{
    static readonly System.Random generator = new System.Random();

    public static int Range(int min, int max) => generator.Next(min, max);
}

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
}

/// <summary>Kept in memory for the run.</summary>
public static class PlayerPrefs
{
    static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

    public static void SetInt(string key, int value) => ints[key] = value;
    public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
    internal static void DeleteAll() => ints.Clear();
}

public class WaitForSeconds
{
    internal readonly float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
