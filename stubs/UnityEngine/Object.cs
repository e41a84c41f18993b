// A stand-in for the Unity engine: the base of everything in a scene, with making, removing and
// finding objects.
using System;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of GameObject and Component: makes copies of prefabs, removes objects and finds
    /// components in the scene.
    /// </summary>
    public class Object
    {
        public string name { get; set; }

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, original.transform.rotation);
        }

        /// <summary>
        /// A copy in the scene: each component a new instance of its type, with the original's
        /// public and [SerializeField] fields.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.isStatic = original.isStatic;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in original.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                var made = (Component)Activator.CreateInstance(component.GetType());
                for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                        {
                            field.SetValue(made, field.GetValue(component));
                        }
                    }
                }
                copy.Attach(made);
            }
            Engine.Scene.Add(copy);
            return copy;
        }

        /// <summary>
        /// The object leaves the scene at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.Remove((GameObject)obj);
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            foreach (var gameObject in Engine.Scene)
            {
                var found = gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
