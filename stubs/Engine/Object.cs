// Stand-in for the game engine (namespace UnityEngine): objects, game objects, components and
// behaviours. Only what the game's scripts and the example host call; the frame loop that drives
// them is StandIn.Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name = "";

        public virtual string name { get => _name; set => _name = value; }

        static bool isNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool an = isNull(a), bn = isNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !isNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name;

        public static void Destroy(Object obj, float t = 0f) => Engine.destroyLater(obj, t);
        public static void DontDestroyOnLoad(Object target) => Engine.keep(target);

        public static T Instantiate<T>(T original) where T : Object => Engine.instantiate(original, null, true);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Engine.instantiate(original, parent, false);
        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
            => Engine.instantiate(original, parent, instantiateInWorldSpace);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public sealed class GameObject : Object
    {
        internal Transform _transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool _activeSelf = true, doomed;
        internal int home;
        string _tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            home = Engine.currentHome;
            bool ui = types.Contains(typeof(RectTransform));
            _transform = ui ? new RectTransform() : new Transform();
            _transform._go = this;
            components.Add(_transform);
            Engine.addRoot(this);
            foreach (Type t in types)
                if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
        }

        public Transform transform => _transform;
        public GameObject gameObject => this;
        public string tag { get => _tag; set => _tag = value; }
        public bool activeSelf => _activeSelf;
        public bool activeInHierarchy => _activeSelf && (_transform._parent == null || _transform._parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            _activeSelf = value;
            if (value) Engine.wake(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform))
            {
                if (_transform is RectTransform) return _transform;
                var rt = new RectTransform();
                rt.copyTransform(_transform);
                rt._go = this;
                rt._parent = _transform._parent;
                rt._children.AddRange(_transform._children);
                foreach (var c in _transform._children) c._parent = rt;
                if (_transform._parent != null) _transform._parent._children[_transform._parent._children.IndexOf(_transform)] = rt;
                components[components.IndexOf(_transform)] = rt;
                _transform = rt;
                return rt;
            }
            var comp = (Component)Activator.CreateInstance(type, true);
            comp._go = this;
            components.Add(comp);
            Engine.added(comp);
            return comp;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in _transform._children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        /// <summary>Find calls see active objects of the live scenes only.</summary>
        public static GameObject Find(string name) => Engine.findAll(g => g.name == name).FirstOrDefault();
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.findAll(g => g._tag == tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.findAll(g => g._tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal GameObject _go;
        internal bool awoken;
        public GameObject gameObject => _go;
        public Transform transform => _go._transform;
        public override string name { get => _go.name; set => _go.name = value; }
        public string tag { get => _go.tag; set => _go.tag = value; }
        public T GetComponent<T>() => _go.GetComponent<T>();
        public T[] GetComponents<T>() => _go.GetComponents<T>();
        public T GetComponentInChildren<T>() => _go.GetComponentInChildren<T>();

        /// <summary>Called once when the object first is live and active (AudioSource plays on awake).</summary>
        internal virtual void awakeInternal() { }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set { _enabled = value; if (value) Engine.wake(_go); }
        }
        public bool isActiveAndEnabled => _enabled && _go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.startCoroutine(this, routine);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T), true);
    }
}
