// Stand-in for UnityEngine.Transform (Unity's engine is not available here): the hierarchy, and a
// 2D transform (position, scale, rotation about z) with TransformPoint and InverseTransformPoint.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        [SerializeField] internal Vector3 m_LocalPosition;
        [SerializeField] internal Vector3 m_LocalEuler;
        [SerializeField] internal Vector3 m_LocalScale = Vector3.one;

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(m_Parent, p))
            {
                return;
            }
            Vector3 world = position;
            bool before = gameObject.activeInHierarchy;
            if (null != (object)m_Parent)
            {
                m_Parent.m_Children.Remove(this);
            }
            else
            {
                PlayerLoop.Roots.Remove(gameObject);
            }
            m_Parent = p;
            if (null != (object)p)
            {
                p.m_Children.Add(this);
            }
            else if (!gameObject.m_IsAsset)
            {
                PlayerLoop.Roots.Add(gameObject);
            }
            // Only the world position is kept, whereas Unity also keeps the world rotation and
            // scale when worldPositionStays is true.
            if (worldPositionStays)
            {
                position = world;
            }
            if (before != gameObject.activeInHierarchy)
            {
                PlayerLoop.ActiveChanged(gameObject, !before);
            }
        }

        public Transform root
        {
            get { return null == (object)m_Parent ? this : m_Parent.root; }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return m_Children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(m_Children).GetEnumerator();
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        public void SetSiblingIndex(int index)
        {
            if (null == (object)m_Parent)
            {
                return;
            }
            m_Parent.m_Children.Remove(this);
            m_Parent.m_Children.Insert(System.Math.Max(0, System.Math.Min(index, m_Parent.m_Children.Count)), this);
        }

        public int GetSiblingIndex()
        {
            return null == (object)m_Parent ? 0 : m_Parent.m_Children.IndexOf(this);
        }

        // a child by name or by path "a/b/c", active or not
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.m_Children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (null == next)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 localEulerAngles
        {
            // The angles are returned as they were stored, whereas Unity gives back angles
            // normalised to 0–360.
            get { return m_LocalEuler; }
            set { m_LocalEuler = value; }
        }

        public Quaternion localRotation
        {
            get { return Quaternion.Euler(m_LocalEuler); }
            set { m_LocalEuler = value.eulerAngles; }
        }

        public Vector3 eulerAngles
        {
            // The parent's and local Euler angles are added together, which matches Unity's
            // composed rotation only when every rotation is about z.
            get { return null == (object)m_Parent ? m_LocalEuler : m_Parent.eulerAngles + m_LocalEuler; }
            set { m_LocalEuler = null == (object)m_Parent ? value : value - m_Parent.eulerAngles; }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(eulerAngles); }
            set { eulerAngles = value.eulerAngles; }
        }

        public Vector3 lossyScale
        {
            get { return null == (object)m_Parent ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
        }

        public Vector3 position
        {
            // A point is placed through the parent's TransformPoint, so it uses this stub's z-only
            // rotation and per-axis scale instead of Unity's full matrix.
            get { return null == (object)m_Parent ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = null == (object)m_Parent ? value : m_Parent.InverseTransformPoint(value); }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            m_LocalEuler += new Vector3(xAngle, yAngle, zAngle);
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            return position + rotation * Vector3.Scale(lossyScale, point);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = Quaternion.Euler(-eulerAngles) * (point - position);
            Vector3 scale = lossyScale;
            return new Vector3(scale.x == 0f ? 0f : local.x / scale.x, scale.y == 0f ? 0f : local.y / scale.y, scale.z == 0f ? 0f : local.z / scale.z);
        }
    }
}
