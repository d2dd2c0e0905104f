using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in and Aud keep their state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the pieces of a scene that the tests share, as the editor would hold them.</summary>
static class Scene
{
    /// <summary>The audio hub with its five sources and a clip named after each of its clip fields.</summary>
    public static Aud Aud()
    {
        Aud aud = Make<Aud>();
        aud.music = Add<AudioSource>(aud);
        aud.pause = Add<AudioSource>(aud);
        aud.gg = Add<AudioSource>(aud);
        aud.enemy = Add<AudioSource>(aud);
        aud.other = Add<AudioSource>(aud);
        foreach (FieldInfo field in typeof(Aud).GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (field.FieldType == typeof(AudioClip))
                field.SetValue(aud, new AudioClip { name = field.Name });
        return aud;
    }

    public static T Make<T>(string name = null, float x = 0, float y = 0) where T : Component, new()
    {
        GameObject go = new GameObject(name ?? typeof(T).Name);
        go.transform.position = new Vector3(x, y, 0);
        return go.AddComponent<T>();
    }

    public static MonoBehaviour Make(Type type) =>
        (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(new GameObject(type.Name), null);

    public static T Add<T>(Component to) where T : Component, new() => to.gameObject.AddComponent<T>();

    /// <summary>What a contact delivers: a collider on an object of that tag and layer.</summary>
    public static Collider2D Contact(string tag, float x = 0, int layer = 0)
    {
        Collider2D collider = Make<BoxCollider2D>(tag, x);
        collider.gameObject.tag = tag;
        collider.gameObject.layer = layer;
        return collider;
    }

    public static GGMovement Hero(float x = 0, float y = 0)
    {
        GGMovement hero = Make<GGMovement>("hero", x, y);
        hero.gameObject.tag = "Player";
        hero.speed = 5;
        hero.rb = Add<Rigidbody2D>(hero);
        hero.rb.gravityScale = 0;
        return hero;
    }

    public static Camera Camera(float x = 0, float y = 0)
    {
        Camera cam = Make<Camera>("camera", x, y);
        Add<CameraShake>(cam);
        return cam;
    }

    public static Flag Flag(GGMovement hero, int enemies, int coins)
    {
        Flag flag = Make<Flag>();
        flag.particles = new GameObject("particles");
        flag.coinParticles = new GameObject("coin particles");
        flag.enemyParticles = new GameObject("enemy particles");
        flag.uiFlag = new GameObject("flag sign");
        flag.anim = Add<Animator>(flag);
        flag.coinsLabel = Make<UnityEngine.UI.Text>();
        flag.enemiesLabel = Make<UnityEngine.UI.Text>();
        flag.ggscr = hero;
        flag.camscr = Make<Camera2DFollow>();
        flag.camscr.target = hero.transform;
        flag.camscr.damping = 1;
        flag.enemies = enemies;
        flag.coins = coins;
        return flag;
    }
}
