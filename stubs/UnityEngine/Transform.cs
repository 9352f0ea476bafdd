// Stand-in for Unity's Transform and RectTransform: the hierarchy, positions (no rotation math) and UI sizes.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        [SerializeField] Vector3 m_LocalPosition;
        [SerializeField] Vector3 m_LocalScale = Vector3.one;
        [SerializeField] Vector3 m_LocalEulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            // Only the world position is kept here; Unity also keeps the world rotation and scale
            // when worldPositionStays is true.
            if (worldPositionStays)
            {
                position = world;
            }
            Engine.RefreshActive(gameObject);
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

        /// <summary>A direct child by name, or a path of names through the children ("a/b").</summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current.children.Find(c => c.name == part);
                if (current == null)
                {
                    return null;
                }
            }
            return current;
        }

        public int GetSiblingIndex() { return parentTransform == null ? 0 : parentTransform.children.IndexOf(this); }

        public void SetSiblingIndex(int index)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
                parentTransform.children.Insert(Mathf.Clamp(index, 0, parentTransform.children.Count), this);
            }
        }

        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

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
            get { return m_LocalEulerAngles; }
            set { m_LocalEulerAngles = value; }
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 p = parentTransform == null ? Vector3.one : parentTransform.lossyScale;
                return new Vector3(p.x * m_LocalScale.x, p.y * m_LocalScale.y, p.z * m_LocalScale.z);
            }
        }

        /// <summary>World position: the parents' positions and scales applied, rotation left out.</summary>
        public Vector3 position
        {
            get
            {
                if (parentTransform == null)
                {
                    return m_LocalPosition;
                }
                Vector3 p = parentTransform.position, s = parentTransform.lossyScale;
                return new Vector3(p.x + s.x * m_LocalPosition.x, p.y + s.y * m_LocalPosition.y, p.z + s.z * m_LocalPosition.z);
            }
            set
            {
                if (parentTransform == null)
                {
                    m_LocalPosition = value;
                    return;
                }
                Vector3 p = parentTransform.position, s = parentTransform.lossyScale;
                m_LocalPosition = new Vector3(Divide(value.x - p.x, s.x), Divide(value.y - p.y, s.y), Divide(value.z - p.z, s.z));
            }
        }

        static float Divide(float a, float b) { return b == 0 ? 0 : a / b; }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            // Angles are added to the Euler angles directly, unlike Unity, which composes
            // rotations, so results differ when more than one axis turns.
            m_LocalEulerAngles = m_LocalEulerAngles + new Vector3(xAngle, yAngle, zAngle);
        }
    }

    public class RectTransform : Transform
    {
        [SerializeField] Vector2 m_SizeDelta = new Vector2(100, 100);
        [SerializeField] Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; }
        }

        public Vector2 pivot
        {
            get { return m_Pivot; }
            set { m_Pivot = value; }
        }

        public Rect rect
        {
            // The size here is always sizeDelta, whereas in Unity the rect size also depends on
            // the anchors and the parent's rect and equals sizeDelta only when the anchors
            // coincide.
            get { return new Rect(-m_Pivot.x * m_SizeDelta.x, -m_Pivot.y * m_SizeDelta.y, m_SizeDelta.x, m_SizeDelta.y); }
        }
    }
}
