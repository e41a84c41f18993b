// A stand-in for the Unity engine: the host's part, with no Unity counterpart. It holds the one
// scene and runs its frames.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Loads a scene and runs frames: Start, Update, due coroutines, then the frame's removals.
    /// </summary>
    public static class Engine
    {
        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public int frame;
            public double resumeAt;
        }

        internal static readonly List<GameObject> Scene = new List<GameObject>();
        private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        private static readonly List<GameObject> _destroyed = new List<GameObject>();
        private static double _time;
        private static int _frame;

        /// <summary>
        /// Empties the scene, sets the time to 0 and puts these objects in it, as loading a scene
        /// does.
        /// </summary>
        public static void Load(params GameObject[] objects)
        {
            Scene.Clear();
            _coroutines.Clear();
            _destroyed.Clear();
            _time = 0;
            Time.time = 0;
            Scene.AddRange(objects);
        }

        /// <summary>
        /// Runs one frame of deltaTime seconds.
        /// </summary>
        public static void Tick(float deltaTime)
        {
            _frame++;
            _time += deltaTime;
            Time.time = (float)_time;
            Time.deltaTime = deltaTime;
            var components = new List<Component>();
            foreach (var gameObject in Scene.ToArray())
            {
                components.AddRange(gameObject.components);
            }
            foreach (var component in components)
            {
                if (!component.started)
                {
                    component.started = true;
                    component.Call("Start", new object[0]);
                }
            }
            foreach (var component in components)
            {
                component.Call("Update", new object[0]);
            }
            foreach (var coroutine in _coroutines.ToArray())
            {
                if (coroutine.frame < _frame && coroutine.resumeAt <= _time)
                {
                    _coroutines.Remove(coroutine);
                    Resume(coroutine);
                }
            }
            foreach (var gameObject in _destroyed)
            {
                Scene.Remove(gameObject);
                _coroutines.RemoveAll(coroutine => coroutine.owner.gameObject == gameObject);
            }
            _destroyed.Clear();
        }

        internal static void Remove(GameObject gameObject)
        {
            _destroyed.Add(gameObject);
        }

        /// <summary>
        /// Runs the routine to its next yield and keeps it until that yield is due.
        /// </summary>
        internal static void Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                return;
            }
            var wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.frame = _frame;
            coroutine.resumeAt = _time + (wait == null ? 0 : wait.seconds);
            _coroutines.Add(coroutine);
        }
    }
}
