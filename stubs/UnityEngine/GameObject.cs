// Stand-in for the Unity engine (UnityEngine): GameObject, a named node of the scene graph holding components.
// Objects made while Resources builds a prefab are assets: outside the scene, never active, no callbacks.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true, _dontDestroyOnLoad;
        internal readonly bool _isAsset;

        /// <summary>
        /// Any string is accepted, unlike Unity, which throws for a tag that is not defined.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            _components.Add(transform);
            if (PlayerLoop._assetMode > 0) _isAsset = true; else PlayerLoop._objects.Add(this);
        }

        // ---- activity ----
        public bool activeSelf => _activeSelf;
        public bool activeInHierarchy => !_isAsset && !_destroyed && ActiveChain;
        internal bool ActiveChain => _activeSelf && (transform.parent == null || transform.parent.gameObject.ActiveChain);
        public bool active { get => activeInHierarchy; set => SetActive(value); }
        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            _activeSelf = value;
            PlayerLoop.RefreshTree(this);
        }
        public void SetActiveRecursively(bool state)
        {
            foreach (var t in transform.GetComponentsInChildren<Transform>(true)) t.gameObject._activeSelf = state;
            PlayerLoop.RefreshTree(this);
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(string className) { var t = PlayerLoop.FindType(className); return t == null ? null : AddComponent(t); }
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return null;
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var rt in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (rt != null && GetComponent(rt) == null) AddComponent(rt);
            var c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            c.Refresh();
            return c;
        }
        internal void Attach(Component c)
        {
            c.gameObject = this;
            _components.Add(c);
            if (c is MonoBehaviour mb && !_isAsset) PlayerLoop._behaviours.Add(mb);
        }

        public T GetComponent<T>() { foreach (var c in _components) if (c is T t) return t; return default; }
        public Component GetComponent(Type type) { foreach (var c in _components) if (type.IsInstanceOfType(c)) return c; return null; }
        public Component GetComponent(string type) { foreach (var c in _components) if (c.GetType().Name == type || c.GetType().FullName == type) return c; return null; }
        public T GetComponentInChildren<T>() => transform.GetComponentInChildren<T>();
        public Component GetComponentInChildren(Type type) => transform.GetComponentInChildren(type);
        public T[] GetComponentsInChildren<T>() => transform.GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => transform.GetComponentsInChildren<T>(includeInactive);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => transform.GetComponentsInChildren(type, includeInactive);

        // ---- messages: call the named method on every MonoBehaviour of this object ----
        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        /// <summary>
        /// Only destroyed behaviours are skipped, so inactive objects still get the message here;
        /// Unity sends no message to an inactive object.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var c in _components.ToArray())
                if (c is MonoBehaviour mb && !mb._destroyed && PlayerLoop.Call(mb, methodName, value, true)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- finders (active scene objects only) ----
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.Contains("/"))
            {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var go in PlayerLoop._objects)
                    if (go.transform.parent == null && go.name == parts[0] && go.activeInHierarchy)
                    {
                        var t = parts.Length > 1 ? go.transform.Find(parts[1]) : go.transform;
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            foreach (var go in PlayerLoop._objects) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject FindWithTag(string tag) { var all = FindGameObjectsWithTag(tag); return all.Length > 0 ? all[0] : null; }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var r = new List<GameObject>();
            foreach (var go in PlayerLoop._objects) if (go.tag == tag && go.activeInHierarchy) r.Add(go);
            return r.ToArray();
        }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
}
