// Stand-in of Unity's Transform, Vector3 and Quaternion: Unity can't run here. Positions are world
// positions; a Quaternion keeps its rotation as the three axes it turns right, up and forward into.
using System.Collections.Generic;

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

        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 back { get { return new Vector3(0, 0, -1); } }

        public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { return this * (1f / magnitude); } }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Quaternion
    {
        Vector3 right, up, forward;

        public static Quaternion identity { get { return new Quaternion { right = Vector3.right, up = Vector3.up, forward = Vector3.forward }; } }

        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            Vector3 f = forward.normalized;
            Vector3 r = Vector3.Cross(upwards, f).normalized;
            return new Quaternion { right = r, up = Vector3.Cross(f, r), forward = f };
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            return q.right * v.x + q.up * v.y + q.forward * v.z;
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        /// <summary>
        /// Moving a parent leaves its children where they are in this stub, unlike Unity, where
        /// children follow their parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; private set; }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform p)
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent = p;
            // A null parent throws here, unlike Unity, where SetParent(null) moves the transform
            // to the scene root.
            p.children.Add(this);
        }

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
        }

        // Moves in local space: along this transform's own axes.
        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }
    }
}
