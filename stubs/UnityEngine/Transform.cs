// A stand-in for the Unity engine: where an object stands and which way it faces. There are no
// parents, so the local position is the position.
namespace UnityEngine
{
    /// <summary>
    /// The position and rotation of a GameObject.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 localPosition
        {
            get { return this.position; }
            set { this.position = value; }
        }

        public Vector3 forward
        {
            get { return this.rotation * new Vector3(0, 0, 1); }
        }

        public Vector3 right
        {
            get { return this.rotation * new Vector3(1, 0, 0); }
        }

        /// <summary>
        /// Turns by these degrees about the object's own axes.
        /// </summary>
        public void Rotate(float x, float y, float z)
        {
            this.rotation = this.rotation * Quaternion.Euler(x, y, z);
        }
    }
}
