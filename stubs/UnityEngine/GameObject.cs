// A stand-in for the Unity engine: an object of the scene, or a prefab while it is outside it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A named holder of components; a new one stays outside the scene (a prefab) until it is
    /// loaded or instantiated.
    /// </summary>
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag;
        public bool isStatic;

        public GameObject(string name)
        {
            this.name = name;
            this.Attach(new Transform());
        }

        public Transform transform
        {
            get { return (Transform)this.components[0]; }
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var component in this.components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            this.Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            this.components.Add(component);
        }

        public static GameObject Find(string name)
        {
            return Engine.Scene.Find(gameObject => gameObject.name == name);
        }

        public void SendMessage(string methodName)
        {
            this.Send(methodName, new object[0]);
        }

        public void SendMessage(string methodName, object value)
        {
            this.Send(methodName, new[] { value });
        }

        /// <summary>
        /// Calls the method of that name, public or private, on every component that has it.
        /// </summary>
        internal void Send(string methodName, object[] arguments)
        {
            var received = false;
            foreach (var component in this.components.ToArray())
            {
                received |= component.Call(methodName, arguments);
            }
            if (!received)
            {
                throw new InvalidOperationException("SendMessage " + methodName + " has no receiver!");
            }
        }
    }
}
