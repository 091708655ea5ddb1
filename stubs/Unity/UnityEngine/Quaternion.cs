// Stand-in for UnityEngine.Quaternion (Unity's engine is not available here): kept as Euler
// angles; it turns points about z, as a 2D game needs.
using System;

namespace UnityEngine
{
    public struct Quaternion
    {
        private Vector3 m_Euler;

        public static Quaternion identity { get { return new Quaternion(); } }

        public Vector3 eulerAngles
        {
            get { return m_Euler; }
            set { m_Euler = value; }
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return new Quaternion { m_Euler = euler };
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return Euler(new Vector3(x, y, z));
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            double a = rotation.m_Euler.z * Math.PI / 180.0;
            float cos = (float)Math.Cos(a), sin = (float)Math.Sin(a);
            return new Vector3(point.x * cos - point.y * sin, point.x * sin + point.y * cos, point.z);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return Euler(a.m_Euler + b.m_Euler);
        }
    }
}
