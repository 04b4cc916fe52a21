// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, coroutine handles). Not the real engine: a small plain-C# copy of the API the game scripts use,
// driven by the host loop in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class Object
    {
        [NonSerialized] internal int serial = Engine.NextSerial();
        [NonSerialized] internal int generation = Engine.generation;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string m_Name = "";

        /// <summary>
        /// Destroy only sets destroyed, so the object counts as null at once. Unity destroys at the
        /// end of the frame and sends OnDisable and OnDestroy. Nothing is sent here, and an enabled
        /// behaviour that is destroyed keeps getting Update and FixedUpdate, since its live flag
        /// stays set.
        /// </summary>
        internal bool alive => !destroyed && generation == Engine.generation;

        public string name
        {
            get => this is Component c && c.go is not null ? c.go.name : m_Name;
            set { if (this is Component c && c.go is not null) c.go.name = value; else m_Name = value; }
        }

        // Like the engine: a destroyed object (or one of a scene dropped by Engine.Reset) equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || !a.alive, bn = b is null || !b.alive;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o is not null && o.alive;
        public override bool Equals(object o) => ReferenceEquals(this, o) || (o is null && !alive);
        public override int GetHashCode() => serial;
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original);

        // Frees an asset such as a Texture2D: from then on it equals null.
        public static void Destroy(Object obj) { if (obj is not null) obj.destroyed = true; }

        // Clones a GameObject tree (or a component's GameObject) with its components, copying fields and
        // pointing references into the original at the matching clones.
        static Object Clone(Object original)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).go;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            GameObject root;
            Engine.suspend++;
            try
            {
                root = CopyShape(source, map, pairs);
                foreach (var (from, to) in pairs) CopyFields(from, to, map);
                root.name = source.name + "(Clone)";
                root.transform.localPosition = source.transform.position;
            }
            finally { Engine.suspend--; }
            if (root.hier && !Engine.Quiet) Engine.ActivateTree(root);
            return (Object)map[original];
        }

        static GameObject CopyShape(GameObject src, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var g = new GameObject(src.name) { layer = src.layer };
            if (src.transform is RectTransform) g.AddComponent<RectTransform>();
            map[src] = g;
            map[src.transform] = g.transform;
            pairs.Add((src.transform, g.transform));
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var n = g.Attach((Component)Activator.CreateInstance(c.GetType(), true));
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (var child in src.transform.children)
                CopyShape(child.go, map, pairs).transform.SetParent(g.transform, false);
            g.SetActive(src.activeSelf);
            return g;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (var t = from.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false) && CloneValue(f.GetValue(from), map, out var v)) f.SetValue(to, v);
        }

        // Values and engine objects (references into the original point at its clones); false for any other
        // reference, which the clone keeps its own of.
        static bool CloneValue(object v, Dictionary<object, object> map, out object r)
        {
            r = v;
            if (v is null || v is string || v.GetType().IsValueType) return true;
            if (map.TryGetValue(v, out var done)) { r = done; return true; }
            // Arrays, lists and other plain objects are not copied: the clone keeps whatever its
            // constructor gave those fields. Unity copies serializable arrays, lists and classes.
            return v is Object;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool m_Active = true, hier = true;
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => m_Active;
        public bool activeInHierarchy => hier && alive;

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            m_Active = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return transform;
            if (type == typeof(RectTransform))
            {
                if (transform is RectTransform rt) return rt;
                var old = transform;
                var n = new RectTransform { go = this, localPosition = old.localPosition, localScale = old.localScale, eulerAngles = old.eulerAngles, m_Parent = old.m_Parent };
                n.children.AddRange(old.children);
                foreach (var ch in n.children) ch.m_Parent = n;
                if (old.m_Parent is not null) old.m_Parent.children[old.m_Parent.children.IndexOf(old)] = n;
                components[0] = n;
                old.destroyed = true;
                return n;
            }
            var c = Attach((Component)Activator.CreateInstance(type, true));
            if (hier && !Engine.Quiet) Engine.Wake(c);
            return c;
        }

        internal Component Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (!(c is Transform)) { Engine.comps.Add(c); Engine.version++; }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t && c.alive) return t;
            return default;
        }

        public void SendMessage(string methodName) => Engine.SendMessage(this, methodName);
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        [NonSerialized] internal bool awoken, live, started;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public T GetComponent<T>() => go.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (go is null || !go.hier || Engine.Quiet) return;
                if (value && !live) Engine.Enable(this);
                else if (!value && live) Engine.Disable(this);
            }
        }
        public bool isActiveAndEnabled => m_Enabled && go is not null && go.activeInHierarchy;
        internal virtual void OnEngineEnable() { }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal Engine.Messages msgs;
        [NonSerialized] internal Action update, fixedUpdate;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopCoroutine(IEnumerator routine) { if (routine != null) Engine.StopCoroutines(this, r => ReferenceEquals(r.root, routine)); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) Engine.StopCoroutines(this, r => ReferenceEquals(r, routine)); }
        public void StopAllCoroutines() => Engine.StopCoroutines(this, r => true);
    }

    // World position = parent's position + localPosition; no rotation or scale maths.
    public class Transform : Component
    {
        [NonSerialized] internal Transform m_Parent;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 eulerAngles { get; set; }

        public Vector3 position
        {
            get => m_Parent is null ? localPosition : m_Parent.position + localPosition;
            set => localPosition = m_Parent is null ? value : value - m_Parent.position;
        }
        public Transform parent => m_Parent;

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, m_Parent)) return;
            var world = position;
            m_Parent?.children.Remove(this);
            m_Parent = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
            Engine.Refresh(go);
        }
    }

    public class RectTransform : Transform { }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitOn;
        internal double wake;
        internal int yieldFrame;
        internal long yieldPhase;
        internal bool done;
    }
}
