// Stand-in for the Unity engine (4.x API), which cannot run here: sound, animation, text and looks.
// Nothing is heard or drawn; a clip or texture is a blank placeholder with a name.
using System.Collections.Generic;

namespace UnityEngine;

public class AudioClip : Object { }

public class Texture : Object { }

public class Material : Object
{
    public Texture mainTexture;
}

public class AudioSource : Component
{
    public float pitch = 1;
    public bool isPlaying;
    /// <summary>The clips given to PlayOneShot, kept for the host to read.</summary>
    public readonly List<AudioClip> shots = new List<AudioClip>();

    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
    public void PlayOneShot(AudioClip clip) => shots.Add(clip);
}

public class Animation : Component
{
    /// <summary>The clip last played or faded to.</summary>
    public string playing { get; private set; }

    public void Play(string animation) => playing = animation;
    public void CrossFade(string animation, float fadeLength = 0.3f) => playing = animation;
}

public class GUIText : Component
{
    public string text;
}

public class Renderer : Component
{
    Material[] slots = new Material[0];
    bool instanced;

    /// <summary>Reading it gives this renderer its own copies, so changing them changes no other renderer.</summary>
    public Material[] materials
    {
        get
        {
            if (!instanced)
                for (int i = 0; i < slots.Length; i++)
                    slots[i] = new Material { name = slots[i].name, mainTexture = slots[i].mainTexture };
            instanced = true;
            return slots;
        }
        set
        {
            slots = value;
            instanced = false;
        }
    }
}
