// Stand-in for the Unity engine: not Unity, only the members this project's scripts call and what a host needs to run a scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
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

    public class Object
    {
        internal bool destroyed;

        public static void Destroy(Object obj, float t)
        {
            Scene.pending.Add((obj, Scene.time + t));
        }

        // As in Unity, a destroyed object reads as false.
        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;
    }

    public class GameObject : Object
    {
        internal readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// The name is ignored here; in Unity it becomes the object's name.
        /// </summary>
        public GameObject(string name)
        {
            Scene.objects.Add(this);
        }

        // Calls the component's Awake, as Unity does.
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Scene.Call(component, "Awake");
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.components.OfType<T>().FirstOrDefault();
    }

    public class Transform
    {
        public Vector3 position { get; set; }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Camera : Component
    {
        // The first camera in the scene.
        public static Camera main => Scene.objects.SelectMany(o => o.components).OfType<Camera>().FirstOrDefault();

        // One pixel to one unit, from the camera's position.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var p = transform.position;
            return new Vector3(p.x + position.x, p.y + position.y, p.z + position.z);
        }
    }

    public class Input
    {
        // Set by the host; Unity reads it from the mouse.
        public static Vector3 mousePosition { get; set; }
    }

    public class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
