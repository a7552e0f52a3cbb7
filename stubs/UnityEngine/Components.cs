// Stand-in of the Unity engine for these scripts: renderers, animators, audio and cameras. It
// renders, animates and plays nothing; it keeps what the scripts set.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object { }

    public class Renderer : Component
    {
        public Material material;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// The clip is neither played nor kept here, unlike Unity, which plays it.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main
        {
            get
            {
                foreach (GameObject gameObject in Engine.objects)
                {
                    Camera camera = gameObject.GetComponent<Camera>();
                    if (camera && camera.enabled && gameObject.tag == "MainCamera" && gameObject.activeInHierarchy) { return camera; }
                }
                return null;
            }
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1f;
        // HOST: the state that Play was last given, and its start time.
        public string stateName { get; private set; }
        public float normalizedTime { get; private set; }

        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) ? (int)v : 0; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) ? (float)v : 0f; }

        /// <summary>
        /// Only the state name and time are recorded; unlike Unity, no state runs, so the
        /// parameters drive nothing.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            this.stateName = stateName;
            this.normalizedTime = normalizedTime;
        }
    }
}
