// A stand-in for the Unity engine: random numbers, the clock and loading prefabs from Resources.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// The engine's shared random numbers.
    /// </summary>
    public static class Random
    {
        private static System.Random _random = new System.Random();

        public static void InitState(int seed)
        {
            _random = new System.Random(seed);
        }

        /// <summary>
        /// A value between min and max, in either order.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * (float)_random.NextDouble();
        }

        /// <summary>
        /// A whole number from min up to max, max excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return _random.Next(min, max);
        }
    }

    /// <summary>
    /// The clock of the frame loop, set by Engine.
    /// </summary>
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }
    }

    /// <summary>
    /// Prefabs from the folder Resources beside the program.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// One prefab per file in Resources/path, named after the file without its extension.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", path));
            Array.Sort(files);
            var loaded = new T[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                loaded[i] = (T)(Object)new GameObject(Path.GetFileNameWithoutExtension(files[i]));
            }
            return loaded;
        }
    }
}
