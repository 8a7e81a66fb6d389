// Stand-in for the Unity engine, which is not on these machines: not Unity, only the members that the
// scripts in src/ call, and the few marked (host) that the host (example/, tests/) needs to drive them.
// There is no physics or rendering: velocities are stored for the scripts and the host to read, and
// contacts are reported by the host with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

// Holds only what keeps AudioManager's using line: nothing of it is called.
namespace UnityEngine.Audio { internal class AudioMixer { } }

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // (host) builds the scene of that name.
        public static event Action<string> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            foreach (var g in Engine.objects.Where(g => !g.kept).ToList()) Object.Destroy(g);
            sceneLoaded?.Invoke(sceneName);
        }
    }
}

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !(o is Component c ? c.gameObject : o).destroyed;

        // The object and its children leave the scene.
        public static void Destroy(Object obj)
        {
            foreach (var g in Engine.objects)
                for (var t = g.transform; t != null; t = t.parent)
                    if (t.gameObject == obj) g.destroyed = true;
            Engine.objects.RemoveAll(g => g.destroyed);
        }

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        internal bool kept, active = true;
        internal readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T GetComponentInParent<T>() where T : Component =>
            GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();

        // (host) the active object of that name, or null.
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        // (host) calls the method, public or not, on every MonoBehaviour of the object.
        public void SendMessage(string methodName, object value)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

        public void Invoke(string methodName, float time) => StartCoroutine(InvokeLater(methodName, time));

        IEnumerator InvokeLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }
    public class Collision2D { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool flipX;
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume, pitch;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public struct LayerMask
    {
        int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new() { value = value };
    }

    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z = 0)
    {
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class HideInInspector : Attribute { }

    public static class Physics2D
    {
        // An enabled collider of an active object in the mask whose position lies within radius of point.
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Engine.objects.Where(g => g.activeInHierarchy && (layerMask & 1 << g.layer) != 0
                    && Math.Pow(g.transform.position.x - point.x, 2) + Math.Pow(g.transform.position.y - point.y, 2) <= radius * radius)
                .SelectMany(g => g.components.OfType<Collider2D>()).FirstOrDefault(c => c.enabled);
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new();
        internal static string buttonDown;

        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButtonDown(string buttonName) => buttonDown == buttonName;

        // (host) held until changed.
        public static void SetAxisRaw(string axisName, float value) => axes[axisName] = value;

        // (host) down for the next frame only.
        public static void SetButtonDown(string buttonName) => buttonDown = buttonName;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        // (host)
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    // (host) the frame loop that Unity's player runs.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new();
        static readonly List<(MonoBehaviour owner, float due, IEnumerator routine)> waiting = new();

        // Frames of 0.02 s of game time until that time has passed, at least one.
        public static void Run(float seconds)
        {
            float end = Time.time + seconds;
            do
            {
                foreach (var b in Behaviours().Where(b => !b.awoken)) { b.awoken = true; Call(b, "Awake"); }
                foreach (var b in Behaviours().Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
                foreach (var b in Behaviours()) Call(b, "FixedUpdate");
                foreach (var b in Behaviours()) Call(b, "Update");
                Input.buttonDown = null;
                Time.time += 0.02f;
                foreach (var w in waiting.Where(w => w.due <= Time.time + 0.001f).ToList())
                {
                    waiting.Remove(w);
                    Resume(w.owner, w.routine);
                }
            } while (Time.time < end - 0.001f);
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        // Runs a coroutine to its next wait; it stops with its owner.
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner && routine.MoveNext())
                waiting.Add((owner, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
        }

        internal static void Call(MonoBehaviour b, string methodName, object value = null)
        {
            var method = b.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (b && method != null) method.Invoke(b, method.GetParameters().Length > 0 ? new[] { value } : null);
        }
    }
}
