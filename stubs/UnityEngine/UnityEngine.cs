// Stand-in for the Unity engine, which can't be had here: the plain part of UnityEngine that the
// game's scripts call, with Engine.Frame running one frame in place of the engine's player loop.
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color red => new Color { r = 1, a = 1 };
    }

    public enum KeyCode { A, D, W }

    public class Transform
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class GameObject
    {
        public string name, tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new();
        internal bool destroyed;
        internal bool live => activeSelf && !destroyed;

        public GameObject(string name) { this.name = name; Engine.objects.Add(this); }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => activeSelf = value;
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Marks the object; it gets no more messages and leaves the scene at the end of the frame.
        public static void Destroy(GameObject obj) => obj.destroyed = true;

        // Calls the script's method of that name, private or public, as the engine's messages do.
        internal void Send(string message, params object[] args)
        {
            if (gameObject.live)
                GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> flags = new();
        public void SetBool(string name, bool value) => flags[name] = value;
        public bool GetBool(string name) => flags.GetValueOrDefault(name);
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new(), last = new(), down = new();

        // The host says which keys are held from the next frame on.
        public static void Hold(params KeyCode[] keys) => held = new(keys);

        internal static void NextFrame()
        {
            down = new(held.Except(last));
            last = held;
        }

        public static float GetAxisRaw(string axisName) =>
            axisName != "Horizontal" ? 0 : (held.Contains(KeyCode.D) ? 1 : 0) - (held.Contains(KeyCode.A) ? 1 : 0);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { } // there is no renderer
    }

    public static class Application
    {
        public static event Action quitting; // the host stops on it
        public static void Quit() => quitting?.Invoke();
    }

    // The host's side: the loaded scene's objects, and one call that runs one frame.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new();

        public static void Frame()
        {
            Input.NextFrame();
            Send("Start");
            Send("FixedUpdate");
            Physics2D.Step();
            Send("Update");
            objects.RemoveAll(o => o.destroyed);
            SceneManagement.SceneManager.EndFrame();
        }

        static void Send(string message)
        {
            foreach (var script in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            {
                if (message == "Start")
                {
                    if (script.started || !script.gameObject.live) continue;
                    script.started = true;
                }
                script.Send(message);
            }
        }
    }
}
