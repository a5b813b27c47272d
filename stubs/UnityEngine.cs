// Stand-in for the Unity engine: what src/ calls and a host needs. GUI text goes to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() { return $"({x}, {y}, {z})"; }
    }

    public static class Mathf
    {
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Collider : Component
    {
    }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored here; in Unity the required component is added automatically when
        /// this one is.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public class GameObject
    {
        internal static List<GameObject> scene = new List<GameObject>();
        public string name;
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();

        public GameObject(string name) { this.name = name; scene.Add(this); }

        public static GameObject Find(string name) { return scene.Find(o => o.name == name); }

        /// <summary>
        /// Unity calls Awake as soon as a component is added to an active object; this stub calls
        /// nothing, so Awake and Start must be sent by hand.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Private methods too, as the engine calls them.
        public void SendMessage(string methodName, object value = null)
        {
            // A name that no component has is silently skipped here, whereas Unity's default
            // SendMessage logs an error when there is no receiver.
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class MonoBehaviour : Component
    {
        // Each coroutine, with the frame time it still waits.
        internal static Dictionary<IEnumerator, float> routines = new Dictionary<IEnumerator, float>();

        public T GetComponent<T>() where T : Component { return (T)gameObject.components.Find(c => c is T); }

        public void StartCoroutine(IEnumerator routine) { Resume(routine); }

        static void Resume(IEnumerator routine)
        {
            routines.Remove(routine);
            if (routine.MoveNext())
            {
                routines[routine] = (routine.Current as WaitForSeconds)?.seconds ?? 0f;
            }
        }

        // The host's call once a frame.
        public static void StepCoroutines()
        {
            foreach (IEnumerator routine in new List<IEnumerator>(routines.Keys))
            {
                if (routines.ContainsKey(routine) && (routines[routine] -= Time.deltaTime) <= 0f)
                {
                    Resume(routine);
                }
            }
        }
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
    }

    public static class Application
    {
        public static bool hasQuit;
        public static void Quit() { hasQuit = true; }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height) { }
    }

    public struct Color
    {
        public static Color white;
    }

    public enum TextAnchor
    {
        UpperCenter
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        public static void Box(Rect position, string text) { Console.WriteLine(text); }
        public static void Label(Rect position, string text, GUIStyle style = null) { Console.WriteLine(text); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int loadedBuildIndex = -1;

        // The scene left, and its coroutines, are dropped.
        public static void LoadScene(int buildIndex)
        {
            // The switch is immediate here; in Unity, LoadScene completes in the next frame.
            loadedBuildIndex = buildIndex;
            GameObject.scene.Clear();
            MonoBehaviour.routines.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Dropdown : MonoBehaviour
    {
        public int value;
    }
}
