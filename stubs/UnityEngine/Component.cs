// A stand-in for the Unity engine: the parts that sit on a GameObject, and the coroutines of
// scripts.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// A part of a GameObject.
    /// </summary>
    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return this.gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return this.gameObject.GetComponent<T>();
        }

        /// <summary>
        /// As SendMessage: the stand-in has no child objects.
        /// </summary>
        public void BroadcastMessage(string methodName)
        {
            this.gameObject.SendMessage(methodName);
        }

        /// <summary>
        /// Calls the method of that name, public or private, where this component has it.
        /// </summary>
        internal bool Call(string methodName, object[] arguments)
        {
            var method = this.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || method.GetParameters().Length != arguments.Length)
            {
                return false;
            }
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            return true;
        }
    }

    /// <summary>
    /// A script: Start, Update and the messages are found on it by name.
    /// </summary>
    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs the routine up to its first yield now; the engine resumes it in later frames.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Coroutine { owner = this, routine = routine });
        }
    }

    /// <summary>
    /// Resumes a coroutine on the first frame at which that many seconds have passed.
    /// </summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
