// Stand-in for the Unity engine, which can't be had here: only the members that src/ and the
// example call. Engine plays the engine's loop (Awake, Start, Update, coroutines, Invoke and
// scene loads) as the engine runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Removes the object and everything under it.
        public static void Destroy(Object obj)
        {
            // Removal happens at once here, and a component passed in is ignored. Unity destroys
            // after the current Update loop and removes a component given to it.
            if (obj is GameObject go) Engine.objects.RemoveAll(o => o.Under(go));
        }

        /// <summary>
        /// Any argument that is not a GameObject fails the cast here. Unity also accepts a
        /// component and keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // Activating wakes every script that now stands on an active object for the first time.
        public void SetActive(bool value)
        {
            active = value;
            foreach (var o in Engine.objects.ToList())
                if (o.Under(this) && o.activeInHierarchy) o.components.ForEach(Engine.Awake);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy) Engine.Awake(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        internal bool Under(GameObject root) => this == root || (transform.parent != null && transform.parent.gameObject.Under(root));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        /// <summary>
        /// A fixed value, since there is no rotation here. In Unity, forward follows the rotation.
        /// </summary>
        public Vector3 forward = new Vector3(0, 0, 1);
        public Transform parent;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, steps = routine });

        public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time));

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Send(this, methodName);
        }

        public static void print(object message) => Console.WriteLine(message);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x; this.y = y; this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    // Kept in memory for the run; an unset key reads 0.
    public static class PlayerPrefs
    {
        /// <summary>
        /// Only ints are stored here; Unity also stores floats and strings and saves them to disk.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Application
    {
        public static int loadedLevel;
        public static void LoadLevel(int index) => Engine.next = index;
        public static void LoadLevel(string name) => LoadLevel(Engine.scenes.FindIndex(s => s.name == name));
        public static void Quit() => Engine.quit = true;
        // No browser here: the address is printed.
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public enum KeyCode { Escape }

    // One frame's input: the example sets it, Engine.Frame clears it.
    public static class Input
    {
        public static int touchCount;
        public static KeyCode? keyDown;
        public static bool GetKeyDown(KeyCode key) => keyDown == key;
        public static bool GetMouseButtonDown(int button) => button == 0 && touchCount > 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
    }

    public class Animator : Behaviour { }

    public class Animation : Behaviour
    {
        public string clip;
        /// <summary>
        /// This only records the name in clip. Unity's CrossFade blends to the named animation and
        /// leaves clip, the default clip, unchanged.
        /// </summary>
        public void CrossFade(string animation) => clip = animation;
    }

    // The engine's loop, for the example: the scene list, the live objects, one frame at a time.
    public static class Engine
    {
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        internal static int? next;
        static readonly List<Routine> routines = new List<Routine>();
        // Scaled seconds: WaitForSeconds and Invoke count these, so they stall while paused.
        static double time;

        internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public double at; }

        public static void Reset()
        {
            scenes.Clear(); objects.Clear(); routines.Clear(); PlayerPrefs.DeleteAll();
            Time.timeScale = 1; quit = false; next = null;
        }

        // A pending scene load first; then Start for all that have not started, Update for each,
        // and the coroutines and Invoke calls whose time has come.
        public static void Frame(float delta)
        {
            if (next != null) Load();
            time += delta * Time.timeScale;
            var all = objects.ToList().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var c in all)
                if (Ready(c) && !c.started) { c.started = true; Send(c, "Start"); }
            foreach (var c in all)
                if (Ready(c) && c.started) Send(c, "Update");
            foreach (var r in routines.ToList())
                if (!objects.Contains(r.owner.gameObject)) routines.Remove(r);
                else if (r.at <= time) Step(r);
            Input.touchCount = 0;
            Input.keyDown = null;
        }

        // Every object not kept by DontDestroyOnLoad goes; then the scene's builder makes its own.
        static void Load()
        {
            Application.loadedLevel = next.Value;
            next = null;
            objects.RemoveAll(o => !objects.Any(k => k.kept && o.Under(k)));
            scenes[Application.loadedLevel].build();
        }

        static bool Ready(MonoBehaviour c) => c.enabled && c.gameObject.activeInHierarchy && objects.Contains(c.gameObject);

        internal static void Awake(Component c)
        {
            if (c is MonoBehaviour m && !m.awoken) { m.awoken = true; Send(m, "Awake"); }
        }

        internal static void Step(Routine r)
        {
            routines.Remove(r);
            try
            {
                if (!r.steps.MoveNext()) return;
            }
            catch (Exception e)
            {
                Log(e);
                return;
            }
            r.at = time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(r);
        }

        internal static void Send(object target, string method) =>
            Call(target, target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), null);

        // An exception in a script is printed and the frame goes on.
        public static void Call(object target, MethodInfo method, object[] args)
        {
            try
            {
                method?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException);
            }
        }

        static void Log(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message);
    }
}
