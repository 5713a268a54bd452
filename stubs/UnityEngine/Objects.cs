// A plain stand-in for the Unity engine, which can't be had here: scene objects and their components.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class GameObject
    {
        public string name;
        public readonly Transform transform = new Transform();
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                // Unity runs Awake here at once; this stub defers it to the next frame.
                PlayerLoop.Add(behaviour);
            }
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform
    {
        public Vector3 position;
        // Rotations are only summed as Euler angles; there is no renderer that would need more.
        public Vector3 eulerAngles;

        /// <summary>
        /// Unity's Translate moves along the object's rotated axes by default; this stub ignores
        /// the rotation.
        /// </summary>
        public void Translate(Vector3 translation) => position = position + translation;

        public void Rotate(Vector3 eulers) => eulerAngles = eulerAngles + eulers;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Camera : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            PlayerLoop.Schedule(() => method.Invoke(this, null), Time.time + time);
        }
    }
}
