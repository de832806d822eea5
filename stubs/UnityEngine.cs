// A plain stand-in for the Unity engine, which these machines lack: not Unity, only the members that
// src/, the start and the tests call, and Engine, a small loop that runs the scripts' lifecycle.
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // Scene builders by build index, handed in by the host.
        public static Action[] Scenes;
        public static readonly List<GameObject> Objects = new();
        public static bool Quit;
        internal static int loaded;
        internal static int? pending;
        internal static KeyCode? key;
        static double clock;
        static readonly List<(double at, MonoBehaviour script, string method)> invokes = new();
        static readonly HashSet<MonoBehaviour> started = new();

        public static void Load(int index)
        {
            Objects.Clear();
            invokes.Clear();
            started.Clear();
            loaded = index;
            Scenes[index]();
            foreach (var script in Scripts()) script.Call("Awake");
        }

        // One frame: Start once, then Update, on enabled scripts of active objects; the clock moves on
        // by 1/60 s on scaled time, due Invokes fire, and a load asked for in the frame is carried out.
        public static void Frame()
        {
            foreach (var script in Scripts()) if (started.Add(script)) script.Call("Start");
            foreach (var script in Scripts()) script.Call("Update");
            key = null;
            clock += Time.timeScale / 60.0;
            foreach (var due in invokes.Where(i => i.at <= clock).ToList())
            {
                invokes.Remove(due);
                due.script.Call(due.method);
            }
            if (pending is int next)
            {
                pending = null;
                Load(next);
            }
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < seconds * 60; i++) Frame();
        }

        public static void Press(KeyCode pressed)
        {
            key = pressed;
            Frame();
        }

        internal static void Invoke(MonoBehaviour script, string method, float delay) => invokes.Add((clock + delay, script, method));

        internal static void CancelInvoke(MonoBehaviour script, string method) => invokes.RemoveAll(i => i.script == script && i.method == method);

        static List<MonoBehaviour> Scripts() =>
            Objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList();
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        internal readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        /// <summary>
        /// Equals activeSelf because this stub has no parents. In Unity, an active child of an
        /// inactive parent is not active in the hierarchy.
        /// </summary>
        public bool activeInHierarchy => activeSelf;
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// A tag that no active object carries gives null. This stub also gives null for an
        /// undefined tag, where Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);

        public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);

        public static void print(object message) => Console.WriteLine(message);

        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new(1, 1, 1);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Color { }

    public class Camera : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    // Prints what it plays, in place of a speaker.
    public class AudioSource : Behaviour
    {
        public void Play() => Console.WriteLine(gameObject.name + " plays");
        /// <summary>
        /// Does nothing in this stub, while Unity's Stop halts playback.
        /// </summary>
        public void Stop() { }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    // Kept in a small file beside the program, so progress and settings survive a restart.
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static readonly Dictionary<string, int> keys = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new();

        public static int GetInt(string key) => keys.GetValueOrDefault(key);

        /// <summary>
        /// Writes the file on every set. Unity keeps changes in memory until PlayerPrefs.Save or
        /// quitting.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            keys[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            keys.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(file, keys.Select(k => k.Key + "=" + k.Value));
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.key == key;
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loaded;
        public static void LoadLevel(int index) => Engine.pending = index;
        /// <summary>
        /// Only sets a flag that the host loop checks. Unity ends the player.
        /// </summary>
        public static void Quit() => Engine.Quit = true;
        /// <summary>
        /// Prints the URL, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("Open " + url);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Application.LoadLevel(sceneBuildIndex);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public float fillAmount;
    }
}
