// Part of the plain stand-in for the Unity engine: Transform and RectTransform (positions and scales; rotation is kept but not applied to points).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform m_parent;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        internal Vector3 m_localPosition;
        internal Quaternion m_localRotation;
        internal Vector3 m_localScale = Vector3.one;

        internal virtual Vector3 LocalPos { get { return m_localPosition; } set { m_localPosition = value; } }
        public Vector3 localPosition { get { return LocalPos; } set { LocalPos = value; } }
        public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }
        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }
        public Transform parent { get { return m_parent; } set { SetParent(value); } }
        internal Vector3 lossyScale { get { return m_parent is null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); } }

        public Vector3 position
        {
            get { return m_parent is null ? localPosition : m_parent.TransformPoint(localPosition); }
            set { localPosition = m_parent is null ? value : m_parent.InverseTransformPoint(value); }
        }

        /// <summary>
        /// World angles here are the plain sum of this transform's and each parent's Euler angles,
        /// so they agree with Unity only when all turns are about one axis; Unity composes the
        /// rotations as quaternions.
        /// </summary>
        public Vector3 eulerAngles
        {
            get { return Quaternion.Euler(m_localRotation.m_euler + (m_parent is null ? Vector3.zero : m_parent.eulerAngles)).eulerAngles; }
            set { m_localRotation = Quaternion.Euler(value - (m_parent is null ? Vector3.zero : m_parent.eulerAngles)); }
        }

        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 p = localPosition + Vector3.Scale(m_localScale, position);
            return m_parent is null ? p : m_parent.TransformPoint(p);
        }

        internal Vector3 InverseTransformPoint(Vector3 position)
        {
            if (!(m_parent is null)) position = m_parent.InverseTransformPoint(position);
            Vector3 d = position - localPosition;
            return new Vector3(Div(d.x, m_localScale.x), Div(d.y, m_localScale.y), Div(d.z, m_localScale.z));
        }

        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, m_parent)) return;
            Vector3 pos = position, scale = lossyScale, euler = eulerAngles;
            if (m_parent is null) EngineHost.roots.Remove(gameObject); else m_parent.children.Remove(this);
            m_parent = parent;
            if (!(parent is null)) parent.children.Add(this);
            else if (!gameObject.isAsset) EngineHost.roots.Add(gameObject);
            if (worldPositionStays)
            {
                Vector3 ps = parent is null ? Vector3.one : parent.lossyScale;
                m_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
                position = pos;
                eulerAngles = euler;
            }
            EngineHost.AwakeTree(gameObject);
        }

        public void SetAsFirstSibling() { MoveSibling(true); }
        public void SetAsLastSibling() { MoveSibling(false); }

        void MoveSibling(bool first)
        {
            if (m_parent is null) Move(EngineHost.roots, gameObject, first); else Move(m_parent.children, this, first);
        }

        static void Move<T>(List<T> list, T item, bool first)
        {
            if (!list.Remove(item)) return;
            if (first) list.Insert(0, item); else list.Add(item);
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children) if (c.gameObject.m_name == part) { next = c; break; }
                if (next is null) return null;
                t = next;
            }
            return t;
        }

        public Transform FindChild(string n) { return Find(n); }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < children.Count; i++) yield return children[i];
        }
    }

    public sealed class RectTransform : Transform
    {
        internal Vector2 m_anchorMin = new Vector2(0.5f, 0.5f), m_anchorMax = new Vector2(0.5f, 0.5f), m_pivot = new Vector2(0.5f, 0.5f);
        internal Vector2 m_anchoredPosition, m_sizeDelta = new Vector2(100f, 100f);

        public Vector2 anchorMin { get { return m_anchorMin; } set { m_anchorMin = value; } }
        public Vector2 anchorMax { get { return m_anchorMax; } set { m_anchorMax = value; } }
        public Vector2 pivot { get { return m_pivot; } set { m_pivot = value; } }
        public Vector2 anchoredPosition { get { return m_anchoredPosition; } set { m_anchoredPosition = value; } }
        public Vector2 sizeDelta { get { return m_sizeDelta; } set { m_sizeDelta = value; } }

        // A root RectTransform sits in the screen's rect (0,0)-(width,height), as a screen-space canvas does.
        Rect ParentRect()
        {
            if (m_parent is RectTransform p) return p.rect;
            return m_parent is null ? new Rect(0f, 0f, Screen.width, Screen.height) : new Rect(0f, 0f, 0f, 0f);
        }

        public Rect rect
        {
            get
            {
                Rect pr = ParentRect();
                Vector2 s = Vector2.Scale(pr.size, m_anchorMax - m_anchorMin) + m_sizeDelta;
                return new Rect(-m_pivot.x * s.x, -m_pivot.y * s.y, s.x, s.y);
            }
        }

        Vector2 AnchorReference()
        {
            Rect pr = ParentRect();
            Vector2 a = m_anchorMin + Vector2.Scale(m_anchorMax - m_anchorMin, m_pivot);
            return new Vector2(pr.x + pr.width * a.x, pr.y + pr.height * a.y);
        }

        internal override Vector3 LocalPos
        {
            get { Vector2 p = AnchorReference() + m_anchoredPosition; return new Vector3(p.x, p.y, m_localPosition.z); }
            set { m_anchoredPosition = (Vector2)value - AnchorReference(); m_localPosition.z = value.z; }
        }

        public Vector2 offsetMin
        {
            get { return m_anchoredPosition - Vector2.Scale(m_sizeDelta, m_pivot); }
            set { Vector2 d = value - offsetMin; m_sizeDelta = m_sizeDelta - d; m_anchoredPosition = m_anchoredPosition + Vector2.Scale(d, Vector2.one - m_pivot); }
        }

        public Vector2 offsetMax
        {
            get { return m_anchoredPosition + Vector2.Scale(m_sizeDelta, Vector2.one - m_pivot); }
            set { Vector2 d = value - offsetMax; m_sizeDelta = m_sizeDelta + d; m_anchoredPosition = m_anchoredPosition + Vector2.Scale(d, m_pivot); }
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            Rect r = rect;
            fourCornersArray[0] = TransformPoint(new Vector3(r.xMin, r.yMin, 0f));
            fourCornersArray[1] = TransformPoint(new Vector3(r.xMin, r.yMax, 0f));
            fourCornersArray[2] = TransformPoint(new Vector3(r.xMax, r.yMax, 0f));
            fourCornersArray[3] = TransformPoint(new Vector3(r.xMax, r.yMin, 0f));
        }
    }
}
