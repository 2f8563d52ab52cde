// A plain stand-in for the Unity engine: input, camera, time, logging, saved settings, resources,
// sound and the Android bridge. Nothing is drawn or played; the device calls only log.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode { P }

    public static class Input
    {
        static bool held, wasHeld, nextHeld;
        static Vector3 nextMousePosition;
        static float mouseX;
        static HashSet<KeyCode> keys = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; private set; }

        // Host calls: each is seen by the next frame.
        public static void MoveMouse(float x, float y) { nextMousePosition = new Vector3(x, y, 0); }
        public static void PressMouse() { nextHeld = true; }
        public static void ReleaseMouse() { nextHeld = false; }
        public static void PressKey(KeyCode key) { nextKeys.Add(key); }

        internal static void NextFrame()
        {
            wasHeld = held;
            held = nextHeld;
            mouseX = nextMousePosition.x - mousePosition.x;
            mousePosition = nextMousePosition;
            keys = nextKeys;
            nextKeys = new HashSet<KeyCode>();
        }

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButtonDown(int button) => held && !wasHeld;
        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonUp(int button) => !held && wasHeld;
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : 0;
    }

    public static class Screen
    {
        public static int width = 1080, height = 1920;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        // Orthographic: the screen's height spans twice orthographicSize world units.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 at = transform.position;
            return new Vector3(at.x + (position.x - Screen.width / 2f) * unit, at.y + (position.y - Screen.height / 2f) * unit, at.z + position.z);
        }
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void Break() { Console.WriteLine("Debug.Break: the game is paused"); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Resources
    {
        // An asset named path when a file path.* lies in the Resources folder beside the program.
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0) return null;
            return new T { name = path };
        }
    }

    public class AudioClip : Object { }
    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("Audio: plays " + (clip ? clip.name : "nothing") + " at " + position); }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];
        public int positionCount { get => positions.Length; set => Array.Resize(ref positions, value); }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public Vector3 GetPosition(int index) => positions[index];
    }

    public static class Handheld
    {
        public static void Vibrate() { Debug.Log("Handheld: vibrates"); }
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    // The Android activity and its ad SDK: calls are only logged; nothing is shown and nothing
    // calls back on its own.
    public class AndroidJavaObject : IDisposable
    {
        protected string className;
        public AndroidJavaObject(string className) { this.className = className; }
        public void Call(string methodName, params object[] args) { Debug.Log("Android: " + className + "." + methodName + "(" + string.Join(", ", args) + ")"); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(fieldName);
    }
}
