// Stand-in of the Unity engine for these scripts: the HOST's frame loop. One Frame() call runs one
// frame in Unity's order: Start, FixedUpdate, rigidbodies, trigger and collision messages, Update,
// LateUpdate, then destroys, the scene load asked for, and the end of this frame's presses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        // HOST: every object of the scene, in the order made.
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }
        internal static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static List<Collider> Colliders()
        {
            return objects.Where(o => !o.destroyed && o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Collider>().Where(c => !c.destroyed)).ToList();
        }

        static void Send(Component component, string message, object argument = null)
        {
            Type type = component.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(type, message)] = method;
            }
            method?.Invoke(component, argument == null ? null : new[] { argument });
        }

        static void SendToObject(GameObject gameObject, string message, object argument)
        {
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.destroyed) { Send(behaviour, message, argument); }
            }
        }

        // An enabled behaviour of a live, active object takes part in the frame.
        static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour.enabled && !behaviour.gameObject.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        static void Run(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.started && Runs(behaviour)) { Send(behaviour, message); }
            }
        }

        static bool HasBody(GameObject gameObject)
        {
            for (Transform t = gameObject.transform; t != null; t = t.parent)
            {
                if (t.GetComponent<Rigidbody>() != null || t.GetComponent<CharacterController>() != null) { return true; }
            }
            return false;
        }

        static void Contacts()
        {
            List<Collider> colliders = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || !a.bounds.Intersects(b.bounds)) { continue; }
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (trigger ? !HasBody(a.gameObject) && !HasBody(b.gameObject)
                        : a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) { continue; }
                    now.Add((a, b));
                    bool stays = touching.Contains((a, b));
                    if (trigger)
                    {
                        SendToObject(a.gameObject, stays ? "OnTriggerStay" : "OnTriggerEnter", b);
                        SendToObject(b.gameObject, stays ? "OnTriggerStay" : "OnTriggerEnter", a);
                    }
                    else if (!stays)
                    {
                        SendToObject(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                        SendToObject(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                    }
                }
            }
            foreach ((Collider a, Collider b) in touching.Except(now).ToList())
            {
                bool alive = colliders.Contains(a) && colliders.Contains(b);
                if (alive && (a.isTrigger || b.isTrigger))
                {
                    SendToObject(a.gameObject, "OnTriggerExit", b);
                    SendToObject(b.gameObject, "OnTriggerExit", a);
                }
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        // HOST: runs one frame.
        public static void Frame()
        {
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started && Runs(behaviour))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            Run(behaviours, "FixedUpdate");
            // Bodies only fall and move by their velocity. Unlike Unity, nothing stops them at
            // other colliders, so a falling body passes through the ground.
            foreach (Rigidbody body in objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()))
            {
                if (body.useGravity) { body.velocity += Physics.gravity * Time.deltaTime; }
                body.transform.position += body.velocity * Time.deltaTime;
            }
            Contacts();
            Run(behaviours, "Update");
            Run(behaviours, "LateUpdate");
            foreach (Object obj in toDestroy.ToList()) { DestroyNow(obj); }
            toDestroy.Clear();
            SceneManager.LoadPending();
            Input.buttonsDown.Clear();
            Input.keysDown.Clear();
        }

        static void DestroyNow(Object obj)
        {
            // No OnDisable or OnDestroy reaches the behaviours destroyed here or in Clear, unlike
            // Unity, which calls OnDestroy.
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject gameObject = (GameObject)obj;
            objects.Remove(gameObject);
            foreach (GameObject child in objects.Where(o => o.transform.parent == gameObject.transform).ToList()) { DestroyNow(child); }
        }

        // HOST: destroys every object now; a scene load does this before its builder runs.
        public static void Clear()
        {
            foreach (GameObject gameObject in objects.ToList()) { gameObject.destroyed = true; }
            objects.Clear();
            toDestroy.Clear();
            touching.Clear();
        }

        // HOST: a fresh engine for a new game or test: no objects, input, prefs read or quit asked.
        public static void Reset()
        {
            Clear();
            Input.Clear();
            PlayerPrefs.Unload();
            Application.quitRequested = false;
        }
    }
}
