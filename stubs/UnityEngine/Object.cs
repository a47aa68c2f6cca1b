// Stand-in for the Unity engine (not rebuilt): objects, components and transforms, with only
// what src/ and the example host call. No physics and no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Keeps Unity's null behaviour for destroyed objects, queues Destroy through
    /// Engine.destroyLater, and builds each GameObject from a Transform plus a list of components.
    /// Transforms compose position and rotation through their parents.
    /// </summary>
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        // A destroyed object compares equal to null and is false in a test, as in Unity.
        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object o) => o is Object x ? this == x : o == null && Dead(this);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object o) { if (!Dead(o)) Engine.destroyLater.Add(o); }
        public static void DestroyImmediate(Object o) => Engine.DestroyNow(o);
        public static void DontDestroyOnLoad(Object o)
        {
            var go = o as GameObject ?? (o as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.kept = true;
        }

        /// <summary>
        /// Only GameObjects can be copied: a component passed as original fails the cast, whereas
        /// Unity copies its GameObject and returns the new component.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            Engine.building++;
            var copy = Engine.Copy((GameObject)(Object)original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.EndBuild();
            return (T)(Object)copy;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, kept, asset;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; internal set; }

        public GameObject(string name = "New Game Object", params Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            Engine.all.Add(this);
            foreach (var t in types) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool live => !destroyed && !transform.root.gameObject.asset;

        public void SetActive(bool value)
        {
            active = value;
            // Deactivating only clears the flag and calls nothing on the scripts, whereas Unity
            // runs OnDisable.
            if (value) Engine.Activate(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
        /// <summary>
        /// Inactive children and an inactive self are searched too, whereas Unity's default skips
        /// inactive objects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children)
            {
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        // Calls the method on every script of the object, turning a text value into its parameter type.
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (var mb in GetComponents<MonoBehaviour>())
            {
                var m = Engine.Method(mb.GetType(), methodName, value == null ? 0 : 1) ?? Engine.Method(mb.GetType(), methodName, 0);
                if (m == null) continue;
                received = true;
                var ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null
                    : new[] { value is string s && ps[0].ParameterType != typeof(string) ? Convert.ChangeType(s, ps[0].ParameterType) : value };
                Engine.Call(mb, m, args);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Engine.Print("SendMessage " + methodName + " has no receiver on " + name);
        }

        public static GameObject Find(string name) =>
            Engine.all.FirstOrDefault(o => o.live && o.name == name && o.activeInHierarchy);
        /// <summary>
        /// An unknown tag just gives null here, whereas Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.all.FirstOrDefault(o => o.live && o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public new string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add((this, methodName, Engine.time + time));

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            if (c.Next()) Engine.coroutines.Add(c);
            return c;
        }
    }

    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get => _parent; set => SetParent(value); }
        public Transform root => _parent == null ? this : _parent.root;

        /// <summary>
        /// Local position and rotation are kept, so the world pose moves with the new parent,
        /// whereas Unity keeps the world pose by default.
        /// </summary>
        public void SetParent(Transform p)
        {
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
        }

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition;
            set => localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
        }

        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

        // A child by name, or a path "a/b/c"; inactive children are found too.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => !c.gameObject.destroyed && c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }
    }

    public class RectTransform : Transform { }

    public class SerializeField : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}
