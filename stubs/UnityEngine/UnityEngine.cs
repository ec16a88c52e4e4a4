// A plain stand-in for the Unity engine, so that the game's scripts in src/ build and run here. It holds only the
// members that the scripts and the host (example/) call: objects with components, a scene that new objects join,
// messages such as Start and OnMouseDown delivered by name, and scenes that the host builds in code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Clones the object with each of its components and their public fields, as Unity copies the inspector
        // fields; the clone joins the current scene, so its behaviours are started after the Start that is running.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            foreach (Component component in original.components)
            {
                Component copy = (Component)Activator.CreateInstance(component.GetType());
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    field.SetValue(copy, field.GetValue(component));
                }
                clone.Attach(copy);
            }
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private readonly bool inScene;

        // A new object joins the current scene; one made before the first scene loads is an asset, never started
        // and never found.
        public GameObject(string name)
        {
            this.name = name;
            inScene = SceneManager.current != null;
            SceneManager.current?.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (inScene && component is MonoBehaviour behaviour)
            {
                SceneManager.toStart.Enqueue(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Looks only among the objects of the current scene.
        public static GameObject Find(string name)
        {
            return SceneManager.current?.Find(gameObject => gameObject.name == name);
        }

        // Calls the method of that name, private ones too, on each behaviour of the object.
        public void SendMessage(string methodName)
        {
            foreach (Component component in components)
            {
                Call(component, methodName);
            }
        }

        internal static void Call(Component component, string methodName)
        {
            BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            component.GetType().GetMethod(methodName, flags, Type.EmptyTypes)?.Invoke(component, null);
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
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
    }

    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion();
    }

    public static class Mathf
    {
        public static int Abs(int value)
        {
            return Math.Abs(value);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static List<GameObject> current;
        internal static readonly Queue<MonoBehaviour> toStart = new Queue<MonoBehaviour>();

        // Scene files are not written here, so the host registers the code that builds a scene under its name.
        public static void Register(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        // Drops every object of the current scene and builds the named scene anew; then Start is called once on
        // each new behaviour in the order they were made, and behaviours made during a Start get theirs after it.
        public static void LoadScene(string sceneName)
        {
            current = new List<GameObject>();
            toStart.Clear();
            builders[sceneName]();
            while (toStart.Count > 0)
            {
                GameObject.Call(toStart.Dequeue(), "Start");
            }
        }
    }
}
