// Stands in for Unity's engine so that the library runs outside it: only the members that src/ uses.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }

        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

        public static float Magnitude(Vector3 v) { return (float)Math.Sqrt(Dot(v, v)); }

        /// <summary>
        /// The unit vector along v, or the zero vector when v has no length.
        /// </summary>
        public static Vector3 Normalize(Vector3 v)
        {
            float length = Magnitude(v);
            return length > 0f ? (1f / length) * v : zero;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(float d, Vector3 a) { return new Vector3(d * a.x, d * a.y, d * a.z); }
    }
}
