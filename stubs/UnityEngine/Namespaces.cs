// Stand-in of the Unity engine for these scripts: UI, events, the event system, scene loading, and
// the audio and AI namespaces that src/ names in using lines.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        // HOST: a click, or a slider moved.
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) { call(); }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Slider : Behaviour
    {
        public float value;
        // HOST: the host invokes it after setting the value.
        public Events.UnityEvent onValueChanged = new Events.UnityEvent();
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static Scene active;
        static int? pending;

        public static Scene GetActiveScene() { return active; }

        // Takes effect at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) { pending = sceneBuildIndex; }

        // HOST: the builder that makes the objects of one build index.
        public static void Register(int sceneBuildIndex, Action builder) { builders[sceneBuildIndex] = builder; }

        // HOST: destroys every object and builds the scene now.
        public static void Load(int sceneBuildIndex)
        {
            pending = null;
            Engine.Clear();
            active.buildIndex = sceneBuildIndex;
            builders[sceneBuildIndex]();
        }

        internal static void LoadPending()
        {
            if (pending.HasValue) { Load(pending.Value); }
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour { }
}
