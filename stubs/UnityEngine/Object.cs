// Stand-in for the Unity engine (4.x API), which cannot run here: scene objects, components and
// messages, with only the members that src/ calls and the few that the host's part needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// Objects here have no == of their own. A destroyed object therefore stays non-null, unlike Unity,
/// where it compares equal to null once destroyed.
/// </summary>
public class Object
{
    public virtual string name { get; set; }

    /// <summary>Clones a game object with its children and components into the scene; references
    /// inside the clone point to the clone's own parts.</summary>
    public static Object Instantiate(Object original)
    {
        // Only a game object can be cloned here; anything else throws. Unity also clones a
        // component and returns the clone's component.
        var source = (GameObject)original;
        var map = new Dictionary<Object, Object>();
        var objects = source.Tree().ToList();
        foreach (var g in objects)
        {
            var copy = new GameObject(g == source ? g.name + "(Clone)" : g.name, true) { tag = g.tag };
            copy.components.Clear();
            map[g] = copy;
            foreach (var c in g.components)
                copy.components.Add((Component)(map[c] = (Component)c.MemberwiseClone()));
        }
        foreach (var c in map.Values.OfType<Component>())
            for (var t = c.GetType(); t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(c, Remap(f.GetValue(c), map));
        var root = ((GameObject)map[source]).transform;
        root.parentTransform = null;
        root.localPosition = source.transform.position;
        root.localRotation = source.transform.rotation;
        var clones = objects.Select(g => (GameObject)map[g]).ToList();
        foreach (var g in clones) { g.live = true; Engine.scene.Add(g); }
        foreach (var b in clones.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
        {
            b.started = false;
            Engine.Call(b, "Awake", null);
        }
        return root.gameObject;
    }

    static object Remap(object value, Dictionary<Object, Object> map)
    {
        if (value is Object o)
            return map.TryGetValue(o, out var mapped) ? mapped : o;
        if (value is not IList list)
            return value;
        var copy = value is Array array ? (IList)array.Clone() : (IList)Activator.CreateInstance(value.GetType(), value);
        for (int i = 0; i < copy.Count; i++)
            copy[i] = Remap(copy[i], map);
        return copy;
    }

    /// <summary>Takes effect at the end of the frame; null does nothing.</summary>
    public static void Destroy(Object obj)
    {
        if (obj != null)
            Engine.doomed.Add(obj);
    }

    public static void DontDestroyOnLoad(Object obj) => ((obj as Component)?.gameObject ?? (GameObject)obj).kept = true;
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public string tag { get => gameObject.tag; set => gameObject.tag = value; }
    public Transform transform => gameObject.transform;
    public Rigidbody rigidbody => GetComponent<Rigidbody>();
    public AudioSource audio => GetComponent<AudioSource>();
    public Animation animation => GetComponent<Animation>();
    public GUIText guiText => GetComponent<GUIText>();
    public Renderer renderer => GetComponent<Renderer>();
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);
}

public class MonoBehaviour : Component
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, body = routine });
    public void StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
}

public sealed class GameObject : Object
{
    internal List<Component> components = new List<Component>();
    internal bool live, kept;
    public string tag = "Untagged";

    /// <summary>A new object is in the scene; a prefab (host's part) is not, and only its clones run.</summary>
    public GameObject(string name, bool prefab = false)
    {
        this.name = name;
        components.Add(new Transform { gameObject = this });
        if (!prefab) { live = true; Engine.scene.Add(this); }
    }

    public Transform transform => (Transform)components[0];
    public Animation animation => GetComponent<Animation>();
    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        if (live && component is MonoBehaviour behaviour)
            Engine.Call(behaviour, "Awake", null);
        return component;
    }

    /// <summary>Finds an object of the scene by name, never a prefab.</summary>
    public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name);

    public void SendMessage(string methodName, SendMessageOptions options) => Send(methodName, null, options);
    public void SendMessage(string methodName, object value = null) => Send(methodName, value, SendMessageOptions.RequireReceiver);

    void Send(string methodName, object value, SendMessageOptions options)
    {
        bool received = false;
        foreach (var b in components.OfType<MonoBehaviour>().ToList())
            received |= Engine.Call(b, methodName, value);
        if (!received && options == SendMessageOptions.RequireReceiver)
            Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
    }

    internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));
}
