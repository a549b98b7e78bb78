// Stand-in for the game engine (namespace UnityEngine): Transform and RectTransform, a parent with
// ordered children and local position, rotation and scale; world values follow the parents.
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a tree of transforms. World position, rotation and scale are built by composing each
    /// node's local values with those of its parents, and reparenting moves the object between a
    /// parent's child list and the engine's list of roots.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();
        internal Vector3 _localPosition;
        internal Quaternion _localRotation = Quaternion.identity;
        internal Vector3 _localScale = Vector3.one;

        internal virtual void copyTransform(Transform from)
        {
            _localPosition = from._localPosition;
            _localRotation = from._localRotation;
            _localScale = from._localScale;
        }

        public Transform parent { get => _parent; set => SetParent(value); }
        public Transform root => _parent == null ? this : _parent.root;
        public int childCount => _children.Count;
        public Transform GetChild(int index) => _children[index];
        public IEnumerator GetEnumerator() => new List<Transform>(_children).GetEnumerator();

        /// <summary>Finds a direct child by name (or a path "a/b"), inactive children included.</summary>
        public Transform Find(string n)
        {
            Transform current = this;
            foreach (string part in n.Split('/'))
            {
                current = current._children.Find(c => c.gameObject.name == part);
                if (current == null) return null;
            }
            return current;
        }

        public void SetSiblingIndex(int index)
        {
            // Without a parent this does nothing, unlike Unity, which reorders root objects among
            // the scene's roots.
            if (_parent == null) return;
            _parent._children.Remove(this);
            _parent._children.Insert(System.Math.Clamp(index, 0, _parent._children.Count), this);
        }

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == _parent) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            int oldHome = Engine.homeOf(gameObject);
            if (_parent != null) _parent._children.Remove(this);
            else Engine.removeRoot(gameObject);
            _parent = p;
            if (p != null) p._children.Add(this);
            else { gameObject.home = oldHome; Engine.addRoot(gameObject); }
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                _localScale = new Vector3(div(scale.x, ps.x), div(scale.y, ps.y), div(scale.z, ps.z));
            }
            if (gameObject.activeInHierarchy) Engine.wake(gameObject);
        }

        static float div(float a, float b) => b == 0 ? 0 : a / b;

        public Vector3 localPosition { get => _localPosition; set => _localPosition = value; }
        public Vector3 localScale { get => _localScale; set => _localScale = value; }
        public Vector3 lossyScale => _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale);
        public Quaternion rotation
        {
            get => _parent == null ? _localRotation : _parent.rotation * _localRotation;
            set => _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 position
        {
            get => _parent == null ? _localPosition : _parent.TransformPoint(_localPosition);
            set => _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
        }

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(div(local.x, s.x), div(local.y, s.y), div(local.z, s.z));
        }

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulers) => _localRotation = _localRotation * Quaternion.Euler(eulers);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
    }

    /// <summary>The transform of a UI object: its box is sizeDelta around its position.</summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        internal override void copyTransform(Transform from)
        {
            base.copyTransform(from);
            if (from is RectTransform r) sizeDelta = r.sizeDelta;
        }

        public Vector2 anchoredPosition
        {
            get => new Vector2(_localPosition.x, _localPosition.y);
            set => _localPosition = new Vector3(value.x, value.y, _localPosition.z);
        }
        /// <summary>
        /// The rect is centred, with sizeDelta as its full size, unlike Unity, whose rect follows
        /// the pivot and the anchors' spread.
        /// </summary>
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
    }

    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            // The world position is taken as the screen point, and rotation and pivot are ignored,
            // unlike Unity, which maps the rect through a camera.
            Vector3 c = rect.position, s = rect.lossyScale;
            float hw = rect.sizeDelta.x * System.Math.Abs(s.x) / 2, hh = rect.sizeDelta.y * System.Math.Abs(s.y) / 2;
            return screenPoint.x >= c.x - hw && screenPoint.x <= c.x + hw && screenPoint.y >= c.y - hh && screenPoint.y <= c.y + hh;
        }
    }
}
