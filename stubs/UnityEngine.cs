/*
 * Stand-in for the Unity engine (namespace UnityEngine), written for this game's scripts: scene
 * objects and components, game time, input, the console and the few value types they use. It
 * draws nothing; Host runs the life cycle. It is not Unity.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static Object Instantiate(Object original, Transform parent)
        {
            return Host.Clone(original, parent);
        }

        /// <summary>
        /// This stub only detaches the object from its parent. Unity destroys the object at the end
        /// of the frame and also accepts a component, which here fails the cast to GameObject.
        /// </summary>
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).transform.parent = null;
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        bool active = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, while Unity gives objects outside a canvas a
            // plain Transform.
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value)
                Host.Wake(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            foreach (RequireComponentAttribute required in typeof(T).GetCustomAttributes(typeof(RequireComponentAttribute), true))
                if (!components.Exists(c => required.type.IsInstanceOfType(c)))
                    AddComponent(required.type);
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Host.Wake(this);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            Host.StartCoroutine(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public abstract class Transform : Component
    {
        internal Transform parentTransform;
        public List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
            }
        }

        /// <summary>
        /// Matches only direct children by name, while Unity's lookup also takes a slash-separated
        /// path.
        /// </summary>
        public Transform FindChild(string name)
        {
            return children.Find(child => child.name == name);
        }

        public void SetAsLastSibling()
        {
            parent = parent;
        }

        public void Rotate(float x, float y, float z)
        {
            eulerAngles = eulerAngles + new Vector3(x, y, z);
        }

        public abstract void Translate(Vector3 translation);
    }

    // Every object stands on a canvas at scale 1, so a translation moves its anchored position.
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 anchorMin;
        public Vector2 anchorMax;

        public override void Translate(Vector3 translation)
        {
            anchoredPosition += (Vector2)translation;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponentAttribute : Attribute
    {
        public Type type;

        public RequireComponentAttribute(Type type)
        {
            this.type = type;
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    public class AudioSource : Behaviour
    {
        public int plays;

        /// <summary>
        /// Only counts plays; no sound is made.
        /// </summary>
        public void Play()
        {
            plays++;
        }
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public string text;
    }

    // The game's data files lie in a Resources folder beside the build.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources")))
                if (Path.GetFileNameWithoutExtension(file) == path)
                    return new TextAsset { name = path, text = File.ReadAllText(file) } as T;
            return null;
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            // System.Text.Json with fields included also writes public properties, which Unity's
            // JsonUtility skips.
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Unity's default is -1, the platform's own rate; here it fixes the game time of each Host
        /// frame at 1/30 s.
        /// </summary>
        public static int targetFrameRate = 30;
        /// <summary>
        /// The working directory, not a per-user application folder as in Unity.
        /// </summary>
        public static string persistentDataPath = Directory.GetCurrentDirectory();

        public static void Quit()
        {
            Host.quit = true;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed portrait size, not the real display.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static string inputString = "";

        public static bool anyKeyDown { get { return keysDown.Count > 0; } }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }
    }

    public enum TextAnchor
    {
        UpperLeft
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    // Labels drawn in a frame are kept for the host to show.
    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style)
        {
            Host.labels.Add(text);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

        public static float Distance(Vector2 a, Vector2 b)
        {
            return (a - b).magnitude;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static Vector2 operator *(float d, Vector2 a) { return a * d; }
        public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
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

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
    }

    // A yield instruction that holds its coroutine while keepWaiting is true, checked once a frame.
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public class WaitWhile : CustomYieldInstruction
    {
        Func<bool> predicate;

        public WaitWhile(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting { get { return predicate(); } }
    }

    // Nothing waits in real time here: the seconds pass in game time.
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float end;

        public WaitForSecondsRealtime(float seconds)
        {
            end = Time.time + seconds;
        }

        public override bool keepWaiting { get { return Time.time < end; } }
    }
}
