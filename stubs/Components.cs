// Stand-in for the Unity engine (not the engine): the built-in components the game uses. Sound is
// not played, nothing is drawn and nothing collides: each keeps the state the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }

        /// <summary>Every clip played with PlayOneShot, in order.</summary>
        public List<AudioClip> oneShots = new List<AudioClip>();

        public void Play() => isPlaying = true;

        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => oneShots.Add(clip);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        /// <summary>The state name last given to Play.</summary>
        public string lastPlayed;

        public void Play(string stateName) => lastPlayed = stateName;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public enum RigidbodyConstraints2D { None = 0, FreezeRotation = 4 }

    public enum ForceMode2D { Force }

    /// <summary>
    /// A body of mass 1: gravity and forces change its velocity, and each frame it moves by it and
    /// turns by its angular velocity (degrees a second). A kinematic body stays where code puts it.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1;
        public bool isKinematic;
        public RigidbodyConstraints2D constraints;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (!isKinematic)
                velocity += force * Time.deltaTime;
        }

        public void AddRelativeForce(Vector2 relativeForce, ForceMode2D mode = ForceMode2D.Force) =>
            AddForce(transform.rotation * relativeForce, mode);

        public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force)
        {
            if (!isKinematic)
                angularVelocity += torque * Time.deltaTime;
        }

        internal void Step()
        {
            if (isKinematic)
                return;
            velocity.y -= 9.81f * gravityScale * Time.deltaTime;
            transform.position += (Vector3)(velocity * Time.deltaTime);
            if (constraints != RigidbodyConstraints2D.FreezeRotation)
                transform.rotation = Quaternion.AngleAxis(angularVelocity * Time.deltaTime, Vector3.forward) * transform.rotation;
        }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D { }

    public class CircleCollider2D : Collider2D { }

    /// <summary>What a collision message carries: the other collider's object.</summary>
    public class Collision2D
    {
        readonly Collider2D other;

        public Collision2D(Collider2D other) { this.other = other; }

        public GameObject gameObject => other.gameObject;
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }

    /// <summary>Saved settings, kept in memory.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
    }
}
