// Stand-in for the Unity engine (UnityEngine and UnityEngine.SceneManagement): a plain scene of
// GameObjects, a player loop that runs Start, Update and Invoke, and PlayerPrefs kept in memory.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only a null reference converts to false here; Unity also gives false for an object that
        /// has been destroyed.
        /// </summary>
        public static implicit operator bool(Object obj) => obj is not null;

        /// <summary>A new object of the scene that copies the original and its components.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject original works here. A component original throws, where Unity
            // would clone its GameObject, and children are not copied as they are in Unity.
            var source = original as GameObject;
            var copy = new GameObject(source.name + "(Clone)");
            copy.components.Clear();
            foreach (var c in source.components)
            {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.parent = null;
            copy.SetActive(source.activeSelf);
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public Transform transform { get; internal set; }
        public bool activeSelf => active;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.scene.Add(this);
        }

        /// <summary>
        /// Only sets a flag here; Unity also runs OnEnable or OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() where T : class => components.Find(c => c is T) as T;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>An active object of the scene by that name, or null.</summary>
        public static GameObject Find(string name) => PlayerLoop.scene.Find(g => g.active && g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent { get; internal set; }
        public Transform root => parent == null ? this : parent.root;

        public void SetParent(Transform p) => parent = p;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls that method of this script, by name, once that many seconds of frames have run.</summary>
        public void Invoke(string methodName, float time) => PlayerLoop.invokes.Add((this, methodName, PlayerLoop.now + time));

        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    /// <summary>Runs the scene: Start once on each script, then Update each frame, then the Invoke calls that are due.</summary>
    public static class PlayerLoop
    {
        public const float frame = 0.02f;
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(MonoBehaviour script, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        internal static double now;

        /// <summary>Drops the objects of the scene and the calls they were waiting for.</summary>
        public static void Clear()
        {
            scene.Clear();
            invokes.Clear();
        }

        /// <summary>Starts the new scripts, then runs frames for that many seconds.</summary>
        public static void Run(float seconds)
        {
            StartScripts();
            for (int i = (int)Math.Ceiling(seconds / frame - 1e-3); i > 0; i--)
            {
                now += frame;
                foreach (var script in Scripts())
                    script.Call("Update");
                foreach (var call in invokes.FindAll(c => c.due <= now + 1e-6))
                {
                    invokes.Remove(call);
                    call.script.Call(call.method);
                }
                StartScripts();
            }
        }

        static void StartScripts()
        {
            foreach (var script in Scripts())
                if (started.Add(script))
                    script.Call("Start");
        }

        static List<MonoBehaviour> Scripts()
        {
            var scripts = new List<MonoBehaviour>();
            foreach (var g in scene)
                if (g.activeSelf)
                    foreach (var c in g.components)
                        if (c is MonoBehaviour m && m.enabled)
                            scripts.Add(m);
            return scripts;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s a frame here, unlike Unity, where it is the measured time of the last
        /// frame.
        /// </summary>
        public static float deltaTime => PlayerLoop.frame;
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 zero => new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, int> saved = new SortedDictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => saved.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => saved[key] = value;
        public static void DeleteAll() => saved.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        /// <summary>
        /// Plays nothing in this stub; Unity starts the clip.
        /// </summary>
        public void Play() { }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Animator : Behaviour
    {
        /// <summary>The state last played.</summary>
        public string state;

        public void Play(string stateName) => state = stateName;
    }

    public class Animation : Behaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene last asked for.</summary>
        public static string asked;

        /// <summary>
        /// Both calls only record and print the name in this stub. Unity replaces the current
        /// scene, and LoadSceneAsync returns an AsyncOperation.
        /// </summary>
        public static void LoadScene(string sceneName) => Ask(sceneName);
        public static void LoadSceneAsync(string sceneName) => Ask(sceneName);

        static void Ask(string sceneName)
        {
            asked = sceneName;
            Console.WriteLine("scene asked for: " + sceneName);
        }
    }
}
