// Stand-in for the Unity engine (UnityEngine), which does not run here: a plain scene of objects
// and components, stepped frame by frame by the host (Engine), with only the members that the
// game's scripts and the example call. Nothing is rendered and no sound is heard: an AudioSource
// prints what it plays.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastInstanceID;
        readonly int instanceID = ++lastInstanceID;

        public string name { get; set; }

        // As in Unity, an object's hash code is its instance ID, unique while the program runs.
        public override int GetHashCode() => instanceID;

        /// <summary>Puts a copy of a GameObject (its name, tag and scale, not its components) into the scene.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.position = position;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();

        public string tag = "Untagged";

        public Transform transform { get; }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
            {
                Engine.objects.Add(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>Calls the method of that name, public or not, on each MonoBehaviour of this object that has it.</summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                behaviour.Call(methodName);
            }
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Call(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            method?.Invoke(this, null);
        }
    }

    /// <summary>No parents here, so local and world coordinates are the same.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Vector3 localPosition
        {
            get => position;
            set => position = value;
        }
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

        // As in Unity: equal when the squared length of the difference is under 1e-10.
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
            return dx * dx + dy * dy + dz * dz < 1e-10f;
        }

        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public override bool Equals(object other) => other is Vector3 v && this == v;

        public override int GetHashCode() => HashCode.Combine(x, y, z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public class Camera : Behaviour
    {
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    /// <summary>The speaker: each sound played is one printed line.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"♪ {gameObject.name}: {clip?.name ?? "(no clip)"}");
    }

    public static class Resources
    {
        /// <summary>The file under Resources beside the program whose path, less its extension, is path.</summary>
        public static Object Load(string path)
        {
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string folder = Path.GetDirectoryName(full);
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(full) + ".*").FirstOrDefault() : null;
            string asset = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file))
            {
                case ".prefab": return new GameObject(asset, false);
                case ".wav": return new AudioClip(asset);
                default: return null;
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public static class Time
    {
        public static float deltaTime => Engine.FrameTime;
    }

    /// <summary>The host's side of the engine: a new scene, and the frames that Unity's player loop runs.</summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        internal static List<GameObject> objects = new List<GameObject>();

        public static IEnumerable<GameObject> Objects => objects;

        public static void NewScene()
        {
            objects = new List<GameObject>();
        }

        /// <summary>Starts each MonoBehaviour not yet started, then calls Update on each enabled one.</summary>
        public static void Frame()
        {
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabled && b.gameObject.components.Contains(b)))
            {
                behaviour.Call("Update");
            }
        }
    }
}
