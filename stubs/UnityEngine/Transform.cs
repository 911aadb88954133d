// Stand-in for the Unity engine (UnityEngine): Transform, the scene graph node (local position, rotation and
// scale under a parent; world values composed through the parent chain) and its children.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();
        Vector3 _localPosition, _localScale = Vector3.one;
        Quaternion _localRotation = Quaternion.identity;

        public Vector3 localPosition { get => _localPosition; set => _localPosition = value; }
        public Quaternion localRotation { get => _localRotation; set => _localRotation = value; }
        public Vector3 localScale { get => _localScale; set => _localScale = value; }
        public Vector3 position { get => _parent == null ? _localPosition : _parent.TransformPoint(_localPosition); set => _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        public Quaternion rotation { get => _parent == null ? _localRotation : _parent.rotation * _localRotation; set => _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => _localRotation.eulerAngles; set => _localRotation = Quaternion.Euler(value); }
        /// <summary>
        /// lossyScale here is the plain product of the local scales up the parent chain, ignoring
        /// rotation. Unity reads it from the world matrix instead. So a child turned 90° about z
        /// under a parent scaled (2,1,1) gives (2,1,1) here and about (1,2,1) in Unity.
        /// </summary>
        public Vector3 lossyScale => _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale);

        public Vector3 TransformPoint(Vector3 p) { var v = _localPosition + _localRotation * Vector3.Scale(_localScale, p); return _parent == null ? v : _parent.TransformPoint(v); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var v = Quaternion.Inverse(_localRotation) * ((_parent == null ? p : _parent.InverseTransformPoint(p)) - _localPosition);
            return new Vector3(Div(v.x, _localScale.x), Div(v.y, _localScale.y), Div(v.z, _localScale.z));
        }
        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;
        public void Translate(Vector3 translation) => position += TransformDirection(translation);
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        static float Div(float a, float b) => b == 0f ? 0f : a / b;

        // Reparenting keeps the world position, rotation and scale (as Unity's parent setter does).
        public Transform parent
        {
            get => _parent;
            set
            {
                if (value == _parent) return;
                for (var p = value; p != null; p = p._parent)
                    if (p == this) { Debug.LogError("Cannot make " + name + " a child of itself or of its own child."); return; }
                Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
                _parent?._children.Remove(this);
                _parent = value;
                _parent?._children.Add(this);
                position = pos; rotation = rot;
                var ps = _parent == null ? Vector3.one : _parent.lossyScale;
                _localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
                PlayerLoop.RefreshTree(gameObject);
            }
        }
        internal void DetachForDestroy() { _parent?._children.Remove(this); _parent = null; }
        public Transform root { get { var t = this; while (t._parent != null) t = t._parent; return t; } }
        public int childCount => _children.Count;
        public int GetChildCount() => _children.Count;
        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException from the list here, unlike
        /// Unity, which throws a UnityException ("Transform child out of bounds").
        /// </summary>
        public Transform GetChild(int index) => _children[index];
        public IEnumerator GetEnumerator() => _children.ToArray().GetEnumerator();

        // Finds a descendant by a path of child names ("a/b"); inactive children count.
        public Transform Find(string name)
        {
            var t = this;
            foreach (var part in name.Split('/'))
            {
                Transform next = null;
                foreach (var c in t._children) if (c.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        // Depth-first over this node and its descendants; inactive objects are skipped unless asked for.
        internal void Walk(bool includeInactive, Action<Transform> visit)
        {
            if (!includeInactive && !gameObject.ActiveChain) return;
            visit(this);
            foreach (var c in _children.ToArray()) c.Walk(includeInactive, visit);
        }
        public new T GetComponentInChildren<T>() { var r = GetComponentsInChildren<T>(false); return r.Length > 0 ? r[0] : default; }
        public new Component GetComponentInChildren(Type type) { var r = GetComponentsInChildren(type, false); return r.Length > 0 ? r[0] : null; }
        public new T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public new T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var r = new List<T>();
            Walk(includeInactive, t => { foreach (var c in t.gameObject._components) if (c is T x) r.Add(x); });
            return r.ToArray();
        }
        public new Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var r = new List<Component>();
            Walk(includeInactive, t => { foreach (var c in t.gameObject._components) if (type.IsInstanceOfType(c)) r.Add(c); });
            return r.ToArray();
        }
    }
}
