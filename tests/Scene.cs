using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in and Aud keep their state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the pieces of a scene that most tests share, as the editor would hold them.</summary>
static class Scene
{
    /// <summary>The audio hub with its five sources and a clip named after each of its clip fields.</summary>
    public static Aud Aud()
    {
        Aud aud = new GameObject("Aud").AddComponent<Aud>();
        aud.music = aud.gameObject.AddComponent<AudioSource>();
        aud.pause = aud.gameObject.AddComponent<AudioSource>();
        aud.gg = aud.gameObject.AddComponent<AudioSource>();
        aud.enemy = aud.gameObject.AddComponent<AudioSource>();
        aud.other = aud.gameObject.AddComponent<AudioSource>();
        foreach (FieldInfo field in typeof(Aud).GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (field.FieldType == typeof(AudioClip))
                field.SetValue(aud, new AudioClip { name = field.Name });
        return aud;
    }

    public static T Make<T>(string name = null) where T : Component, new() =>
        new GameObject(name ?? typeof(T).Name).AddComponent<T>();
}
