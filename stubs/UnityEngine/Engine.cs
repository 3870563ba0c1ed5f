/*
 * Stand-in for the Unity engine (not the engine): scene loading, the frame loop and the messages
 * that it sends by name to the scripts, plus Time, SceneManager and Application. The host
 * registers a builder for each build index and runs the frames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Repeat
        {
            public MonoBehaviour target;
            public string method;
            public float due, rate;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(Object target, float due)> destroys = new List<(Object, float)>();
        internal static List<Repeat> repeats = new List<Repeat>();
        internal static int sceneIndex = -1, requested = -1;
        static bool loading;
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// For the host: the builder wires scene index as a scene file would.
        /// </summary>
        public static void RegisterScene(int index, Action builder)
        {
            builders[index] = builder;
        }

        /// <summary>
        /// For the host: the objects of the scene, in creation order.
        /// </summary>
        public static IEnumerable<GameObject> SceneObjects => objects;

        /// <summary>
        /// Destroys the current scene's objects, runs the builder, then calls Awake on every
        /// component of the active objects in creation order.
        /// </summary>
        public static void LoadScene(int index)
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear();
            destroys.Clear();
            repeats.Clear();
            Physics2D.contacts.Clear();
            requested = -1;
            sceneIndex = index;
            loading = true;
            try { builders[index](); }
            finally { loading = false; }
            foreach (GameObject go in objects.ToList()) AwakeObject(go);
        }

        internal static void Awaken(GameObject go)
        {
            if (loading || go.destroyed || !objects.Contains(go)) return;
            AwakeObject(go);
            foreach (Transform child in go.transform.children.ToList()) Awaken(child.gameObject);
        }

        static void AwakeObject(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.awoken || !go.activeInHierarchy) continue;
                mb.awoken = true;
                Call(mb, "Awake");
            }
        }

        internal static void Detach(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children) Detach(child.gameObject);
        }

        /// <summary>
        /// One frame: Start, physics, taps, Update, InvokeRepeating, LateUpdate, Destroy, input,
        /// scene load. Tells whether a scene was loaded at its end.
        /// </summary>
        public static bool Frame()
        {
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.awoken && !mb.started && mb.gameObject.activeInHierarchy && mb)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
            if (Time.timeScale > 0)
            {
                Broadcast("FixedUpdate");
                Physics2D.Step();
            }
            if (Input.GetMouseButtonDown(0))
            {
                GameObject tapped = Physics.ObjectAt(Input.mousePosition);
                if (tapped) Send(tapped, "OnMouseDown", null);
            }
            Broadcast("Update");
            foreach (Repeat repeat in repeats.ToList())
            {
                if (!repeat.target) { repeats.Remove(repeat); continue; }
                if (Time.time + 0.0001f < repeat.due || !repeat.target.gameObject.activeInHierarchy) continue;
                repeat.due += repeat.rate;
                Call(repeat.target, repeat.method);
            }
            Broadcast("LateUpdate");
            foreach (var entry in destroys.ToList())
            {
                if (Time.time + 0.0001f < entry.due) continue;
                destroys.Remove(entry);
                if (entry.target is GameObject go) DestroyObject(go);
                else if (entry.target is Component c && !(c is Transform)) { c.destroyed = true; c.gameObject.components.Remove(c); }
            }
            Input.EndFrame();
            if (requested < 0) return false;
            LoadScene(requested);
            return true;
        }

        static void DestroyObject(GameObject go)
        {
            if (go.destroyed) return;
            go.transform.parent?.children.Remove(go.transform);
            Mark(go);
        }

        static void Mark(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) Mark(child.gameObject);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.started && mb && mb.gameObject.activeInHierarchy) Call(mb, message);
        }

        /// <summary>
        /// Sends a message to every MonoBehaviour of an active object.
        /// </summary>
        internal static void Send(GameObject go, string message, object argument)
        {
            if (!go || !go.activeInHierarchy) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                if (mb && go.activeInHierarchy) Call(mb, message, argument);
        }

        /// <summary>
        /// Calls the named method, private and inherited ones too; an exception in a script is
        /// written out and the frame goes on, as in the engine.
        /// </summary>
        internal static void Call(MonoBehaviour mb, string name, object argument = null)
        {
            Type type = mb.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
                methods[(type, name)] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(mb, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("exception: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + type.Name + "." + name);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
        public static float time;
    }

    public struct Scene
    {
        public int buildIndex;
    }

    public static class Application
    {
        public static int loadedLevel => Engine.sceneIndex;

        public static void LoadLevel(int index)
        {
            Engine.requested = index;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// The load happens at the end of the frame.
    /// </summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.requested = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Engine.sceneIndex };
        }
    }
}
