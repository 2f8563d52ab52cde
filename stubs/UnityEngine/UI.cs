// A plain stand-in for the Unity engine's UI, events and scene manager.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
        public float fillAmount;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static string active = "";
        internal static string pending;
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        // The load is applied at the end of the frame.
        public static void LoadScene(string sceneName) { pending = sceneName; }
        public static Scene GetActiveScene() => new Scene { name = active };

        // Destroys every object not kept, then lets the host build the new scene.
        internal static void Apply()
        {
            if (pending == null) return;
            active = pending;
            pending = null;
            foreach (GameObject g in Engine.objects.ToArray()) if (!g.kept && g.transform.parent == null) Engine.Remove(g);
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }
    }
}
