// A plain stand-in for the Unity engine, which no registry serves and which is not rebuilt: only the
// members that the scripts and the example call, plus the frame loop, scene loading and input that a
// host drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Component
    {
    }

    /// <summary>
    /// A script: the engine calls its own Awake, OnEnable, Update and OnDisable by name.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class Animator : Component
    {
        /// <summary>
        /// The bools that were set, for the host to show.
        /// </summary>
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public class Transform
    {
        public Vector3 position;

        public void Translate(float x, float y, float z)
        {
            position.x += x;
            position.y += y;
            position.z += z;
        }
    }

    /// <summary>
    /// An object of the loaded scene: it joins that scene when it is made.
    /// </summary>
    public class GameObject
    {
        public string name;
        public bool activeSelf { get; private set; } = true;
        public Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            SceneManager.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Adds the component; a script gets its Awake and OnEnable at once.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            (component as MonoBehaviour)?.Call("OnEnable");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public static class Debug
    {
        /// <summary>
        /// The engine's log goes to standard error, not to the screen.
        /// </summary>
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Input
    {
        /// <summary>
        /// The stick axes, as the host sets them.
        /// </summary>
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            return axes.GetValueOrDefault(axisName);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;

        public GameObject[] GetRootGameObjects()
        {
            return SceneManager.objects.ToArray();
        }
    }

    public static class SceneManager
    {
        /// <summary>
        /// The build order that the host fills: each entry creates its scene's objects.
        /// </summary>
        public static readonly List<Action> buildOrder = new List<Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static int active;
        static int pending = -1;

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = active };
        }

        /// <summary>
        /// Asks for the scene; it loads at the end of the frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }

        /// <summary>
        /// One frame: Update on every script of the active objects, then the load that was asked
        /// for: the old scripts get OnDisable and are dropped, and the new scene's objects are made.
        /// </summary>
        public static void Frame()
        {
            Call(objects.Where(o => o.activeSelf), "Update");
            if (pending >= 0)
            {
                Call(objects, "OnDisable");
                objects.Clear();
                active = pending;
                pending = -1;
                buildOrder[active]();
            }
        }

        static void Call(IEnumerable<GameObject> gameObjects, string method)
        {
            foreach (MonoBehaviour behaviour in gameObjects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
            {
                behaviour.Call(method);
            }
        }
    }
}

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        public struct CallbackContext
        {
        }

        static readonly HashSet<InputAction> enabled = new HashSet<InputAction>();
        readonly string name;

        public event Action<CallbackContext> performed;
        public event Action<CallbackContext> canceled;

        public InputAction(string name)
        {
            this.name = name;
        }

        public void Enable()
        {
            enabled.Add(this);
        }

        public void Disable()
        {
            enabled.Remove(this);
        }

        /// <summary>
        /// Host side: performs, or cancels, every enabled action of that name.
        /// </summary>
        public static void Send(string name, bool perform)
        {
            foreach (InputAction action in enabled.Where(a => a.name == name).ToList())
            {
                (perform ? action.performed : action.canceled)?.Invoke(new CallbackContext());
            }
        }
    }
}
