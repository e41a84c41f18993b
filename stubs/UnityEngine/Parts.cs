// A stand-in for the Unity engine: the built-in parts and attributes that the scripts use. No
// physics, text drawing or sound is made.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A trigger volume; there is no physics, so whoever plays it sends OnTriggerEnter.
    /// </summary>
    public class Collider : Component
    {
    }

    /// <summary>
    /// A text in the scene.
    /// </summary>
    public class TextMesh : Component
    {
        public string text;
    }

    /// <summary>
    /// A sound player that plays nothing.
    /// </summary>
    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            this.isPlaying = true;
        }
    }

    /// <summary>
    /// A heading over fields in the inspector.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    /// <summary>
    /// Marks a private field that is saved with the object and copied by Instantiate.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
