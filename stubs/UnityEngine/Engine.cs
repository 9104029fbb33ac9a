// Stand-in for Unity's engine (UnityEngine): time, input, files, assets and the built-in
// components, with only the members that the scripts in src/ call. Colliders are spheres of a
// radius around their object; sounds and animations keep their state and are not played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static double timeAsDouble { get; internal set; }
        public static double unscaledTimeAsDouble { get; internal set; }
        public static float time => (float)timeAsDouble;
        public static float unscaledTime => (float)unscaledTimeAsDouble;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static void InitState(int seed) => generator = new System.Random(seed);
        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => EngineLoop.keysDown.Contains(key);
    }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        /// <summary>The build's folder, which holds assets/ and Resources/.</summary>
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/');
        static string m_PersistentDataPath = AppContext.BaseDirectory.TrimEnd('/');
        /// <summary>Where saved progress lives; the host and the tests point it at their folder. As in
        /// Unity, a script's constructor or field initializer may not read it.</summary>
        public static string persistentDataPath
        {
            get => EngineLoop.constructing ? throw new UnityException("get_persistentDataPath is not allowed to be called from a MonoBehaviour constructor (or instance field initializer), call it in Awake or Start instead.") : m_PersistentDataPath;
            set => m_PersistentDataPath = value;
        }
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public class WWW
    {
        public readonly bool isDone;
        public readonly byte[] bytes;

        /// <summary>Reads jar:file://&lt;folder&gt;!/&lt;entry&gt; from &lt;folder&gt;/&lt;entry&gt;, at once.</summary>
        public WWW(string url)
        {
            string path = url.Replace("jar:file://", "").Replace("!/", "/");
            if (File.Exists(path)) bytes = File.ReadAllBytes(path);
            else Debug.Log("WWW: no file at " + path);
            isDone = true;
        }
    }

    public class Sprite : Object { }
    public class Material : Object { }
    public class AudioClip : Object { }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>One asset per file under the build's Resources folder, the same each time.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            if (!loaded.TryGetValue(path, out var asset))
            {
                string folder = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path));
                bool exists = Directory.Exists(folder) && Directory.EnumerateFiles(folder, Path.GetFileName(path) + ".*").Any();
                asset = exists ? new T { name = Path.GetFileName(path) } : null;
                loaded[path] = asset;
            }
            return asset as T;
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;
        public void SetTrigger(string name) => parameters[name] = true;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake;
        internal bool awoken;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>A camera looking down: screen x and y are the world x and z seen from it.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 offset = position - transform.position;
            return new Vector3(offset.x, offset.z, -offset.y);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public float radius = 0.5f;
    }

    public class CapsuleCollider : Collider { }

    public class CharacterController : Collider
    {
        /// <summary>Moves the object and keeps it on the ground.</summary>
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            transform.position = new Vector3(p.x, 0, p.z);
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }
}
