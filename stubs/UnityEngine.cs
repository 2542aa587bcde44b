// A plain stand-in for the Unity engine, which these machines lack: only the members that src/ calls,
// plus the host's part (Engine: build a scene, run a frame; Input's setters; SendMessage for the
// contacts that physics would report). It keeps the live objects and calls the engine's messages;
// nothing simulates physics, draws or plays sound: what would be played or opened is logged and kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Num = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator -(Vector3 v) => new Vector3(-v.x, -v.y, -v.z);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
        internal Num.Vector3 N => new Num.Vector3(x, y, z);
        internal static Vector3 From(Num.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    }

    /// <summary>Rotations hand on to System.Numerics; angles are in degrees, as in Unity.</summary>
    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
        const float Rad = MathF.PI / 180;

        // Unity turns about z, then x, then y: the same order as yaw, pitch and roll.
        public static Quaternion Euler(float x, float y, float z) =>
            From(Num.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad));

        internal static Quaternion AngleAxis(float angle, Vector3 axis) =>
            axis.N == Num.Vector3.Zero ? identity : From(Num.Quaternion.CreateFromAxisAngle(Num.Vector3.Normalize(axis.N), angle * Rad));

        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) =>
            From(Num.Quaternion.CreateFromRotationMatrix(Num.Matrix4x4.CreateWorld(Num.Vector3.Zero, -forward.N, upwards.N)));

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) =>
            From(Num.Quaternion.Lerp(a.N, b.N, Math.Clamp(t, 0, 1)));

        public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.N * b.N);
        public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.From(Num.Vector3.Transform(v.N, q.N));
        internal Num.Quaternion N => new Num.Quaternion(x, y, z, w);
        static Quaternion From(Num.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
        internal static Quaternion Inverse(Quaternion q) => From(Num.Quaternion.Inverse(q.N));
    }

    public struct Color
    {
        public float r, g, b, a;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>An active object by name, as the engine finds it.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy && !Engine.building) Engine.Wake(this, false);
        }

        /// <summary>Calls the named method, private ones too, on each script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Engine.Send(b, methodName, value);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the coroutine to its first yield.</summary>
        public void StartCoroutine(IEnumerator routine) => routine.MoveNext();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; private set; }
        readonly List<Transform> children = new List<Transform>();

        public Quaternion localRotation
        {
            get => parent == null ? rotation : Quaternion.Inverse(parent.rotation) * rotation;
            set => rotation = parent == null ? value : parent.rotation * value;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);
        public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
        public void Translate(Vector3 translation) => position += rotation * translation;

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> down = new HashSet<string>(), up = new HashSet<string>(), held = new HashSet<string>();
        /// <summary>The device's tilt; the host sets it.</summary>
        public static Vector3 acceleration;

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
        public static bool GetKeyDown(string name) => down.Contains(name);
        public static bool GetKeyUp(string name) => up.Contains(name);
        public static bool GetKey(string name) => held.Contains(name);

        // The host's part: an axis holds until set again; a key press or release lasts one frame,
        // and a key is held from its press to its release.
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void PressKey(string name) { down.Add(name); held.Add(name); }
        public static void ReleaseKey(string name) { up.Add(name); held.Remove(name); }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            held.Clear();
            axes.Clear();
            acceleration = new Vector3();
        }
    }

    /// <summary>Saved values by key, kept in memory.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>The frame step times timeScale, so 0 while paused.</summary>
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Application
    {
        /// <summary>What the engine was last asked to open, and whether it was asked to quit.</summary>
        public static string openedURL;
        public static bool quitAsked;
        public static int loadedLevel { get; internal set; }

        public static void OpenURL(string url)
        {
            openedURL = url;
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            quitAsked = true;
            Debug.Log("Quit");
        }

        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }

    public class AudioClip
    {
        public string name;
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public bool playOnAwake = true;
        /// <summary>The last clip played, and whether Stop was asked.</summary>
        public AudioClip lastPlayed;
        public bool stopped;

        public void PlayOneShot(AudioClip clip)
        {
            lastPlayed = clip;
            Debug.Log("Play " + clip?.name);
        }

        public void Stop()
        {
            stopped = true;
            Debug.Log("Stop " + gameObject.name);
        }
    }

    public class Animator : Behaviour { }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Quaternion rotation = Quaternion.identity;
        /// <summary>The torque added so far.</summary>
        public Vector3 torque;
        public void AddTorque(Vector3 t) => torque += t;
        public void MoveRotation(Quaternion r) => rotation = r;
    }

    public class Collider : Component { }

    public class WheelCollider : Collider
    {
        public float steerAngle, motorTorque, brakeTorque, rpm;
    }

    public class Collision
    {
        public Collider collider { get; }
        public Collision(Collider collider) { this.collider = collider; }
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    /// <summary>The host's part of the engine: it builds scenes and runs frames.</summary>
    public static class Engine
    {
        /// <summary>Set by the host: builds the objects of scene i.</summary>
        public static Action<int> BuildScene;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool building;
        static int pending = -1;

        internal static void Load(int index) => pending = index;

        /// <summary>Starts anew: no objects, time at 1, no input; a test's or host's first call.</summary>
        public static void Reset()
        {
            objects.Clear();
            pending = -1;
            Time.timeScale = 1;
            Time.time = 0;
            Input.Reset();
            Application.openedURL = null;
            Application.quitAsked = false;
        }

        /// <summary>Loads the scene asked for, wakes new objects, then runs Start, FixedUpdate and Update.</summary>
        public static void Frame(float step = 0.02f)
        {
            if (pending >= 0)
            {
                objects.Clear();
                Application.loadedLevel = pending;
                pending = -1;
                building = true;
                BuildScene(Application.loadedLevel);
                building = false;
            }
            foreach (GameObject o in objects.ToList())
                if (o.transform.parent == null && o.activeSelf) Wake(o, true);

            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            Run("Start");
            if (Time.timeScale != 0) Run("FixedUpdate");
            Run("Update");
            Input.EndFrame();
        }

        static void Run(string message)
        {
            foreach (GameObject o in objects.ToList())
                foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!o.activeInHierarchy || !b.enabled) continue;
                    if (message == "Start") { if (b.started) continue; b.started = true; }
                    else if (!b.started) continue;
                    Send(b, message, null);
                }
        }

        /// <summary>Awake (once) then OnEnable on an object that has become active, and on its active children.</summary>
        internal static void Wake(GameObject o, bool onlyNew)
        {
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
            {
                if (onlyNew && b.awoken) continue;
                if (!b.awoken) { b.awoken = true; Send(b, "Awake", null); }
                Send(b, "OnEnable", null);
            }
            for (int i = 0; i < o.transform.childCount; i++)
                if (o.transform.GetChild(i).gameObject.activeSelf) Wake(o.transform.GetChild(i).gameObject, onlyNew);
        }

        internal static void Send(MonoBehaviour b, string message, object value)
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Ends the current scene's objects and has the host build scene index at the next frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);
    }
}

namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color highlightedColor;
    }

    public class Button : Behaviour
    {
        public ColorBlock colors;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
