// Part of the Unity engine stand-in: Object, GameObject, components, the Transform hierarchy and the messages
// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy) found by name on MonoBehaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_Destroyed;
        string m_Name = "";

        /// <summary>
        /// A destroyed object still returns its name here, whereas Unity throws a
        /// MissingReferenceException when a member of a destroyed object is read.
        /// </summary>
        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

        /// <summary>A destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>Destroys at the end of the frame, or t seconds later.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (IsNull(obj)) return;
            EngineLoop.s_PendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj)) return;
            if (obj is GameObject go) go.DestroyHierarchy();
            else if (obj is Component c) c.m_GameObject.RemoveComponent(c);
            else obj.m_Destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (IsNull(go)) return;
            // The flag is set on a child too, but a scene load reads it only on roots, so a
            // flagged child still goes with its root. Unity instead warns that this works only for
            // root objects.
            go.m_DontDestroyOnLoad = true;
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays = false) where T : Object
        {
            // A null original fails on the next lines with a NullReferenceException. Unity throws
            // an ArgumentException saying the object to instantiate is null.
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = source.CloneHierarchy(map);
            clone.name = source.name + "(Clone)";
            clone.transform.SetParentInternal(parent, worldPositionStays);
            EngineLoop.s_GameObjects.AddRange(Collect(clone));
            clone.SendActivation();
            return (T)map[original];
        }

        internal static List<GameObject> Collect(GameObject root)
        {
            var list = new List<GameObject>();
            root.CollectHierarchy(list);
            return list;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_DontDestroyOnLoad;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_Components.Add(new Transform { m_GameObject = this });
            EngineLoop.s_GameObjects.Add(this);
            foreach (Type t in components) AddComponent(t);
        }

        GameObject(bool noTransform) { }

        public Transform transform { get { return (Transform)m_Components[0]; } }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.m_Parent)
                    if (!t.m_GameObject.m_ActiveSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            // Calling this on a destroyed object is silently ignored here. Unity throws a
            // MissingReferenceException.
            if (m_ActiveSelf == value || m_Destroyed) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            if (was != activeInHierarchy) SendActivation();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>Awake and OnEnable run at once when the object is active, else at its first activation.</summary>
        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform)) return ToRectTransform();
            if (typeof(UI.Graphic).IsAssignableFrom(type)) ToRectTransform();
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (activeInHierarchy && c is Behaviour b) b.Activate();
            return c;
        }

        RectTransform ToRectTransform()
        {
            if (transform is RectTransform rt) return rt;
            var old = transform;
            rt = new RectTransform { m_GameObject = this, m_Parent = old.m_Parent, m_LocalPosition = old.m_LocalPosition, m_LocalRotation = old.m_LocalRotation };
            rt.m_Children.AddRange(old.m_Children);
            foreach (Transform child in rt.m_Children) child.m_Parent = rt;
            if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
            m_Components[0] = rt;
            old.m_Destroyed = true;
            return rt;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
                if (c is T t) return t;
            return default(T);
        }

        internal void RemoveComponent(Component c)
        {
            if (c is Behaviour b) b.Deactivate();
            if (c is MonoBehaviour mb) mb.SendDestroy();
            m_Components.Remove(c);
            c.m_Destroyed = true;
        }

        internal void CollectHierarchy(List<GameObject> list)
        {
            list.Add(this);
            foreach (Transform child in transform.m_Children) child.m_GameObject.CollectHierarchy(list);
        }

        /// <summary>Sends Awake/OnEnable or OnDisable to every behaviour below whose active state changed.</summary>
        internal void SendActivation()
        {
            foreach (GameObject go in Collect(this))
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (!(c is Behaviour b) || c.m_Destroyed) continue;
                    if (go.activeInHierarchy) b.Activate();
                    else b.Deactivate();
                }
        }

        internal void DestroyHierarchy()
        {
            if (m_Destroyed) return;
            List<GameObject> list = Collect(this);
            foreach (GameObject go in list)
                foreach (Component c in go.m_Components.ToArray())
                    if (c is Behaviour b) b.Deactivate();
            foreach (GameObject go in list)
                foreach (Component c in go.m_Components.ToArray())
                    if (c is MonoBehaviour mb) mb.SendDestroy();
            transform.SetParentInternal(null, true);
            foreach (GameObject go in list)
            {
                go.m_Destroyed = true;
                foreach (Component c in go.m_Components) c.m_Destroyed = true;
                EngineLoop.s_GameObjects.Remove(go);
            }
        }

        internal GameObject CloneHierarchy(Dictionary<Object, Object> map)
        {
            var clone = new GameObject(true) { name = name, m_ActiveSelf = m_ActiveSelf };
            map[this] = clone;
            foreach (Component c in m_Components)
            {
                Component copy = c.CloneFor(clone);
                clone.m_Components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in transform.m_Children)
            {
                GameObject childClone = child.m_GameObject.CloneHierarchy(map);
                childClone.transform.m_Parent = clone.transform;
                clone.transform.m_Children.Add(childClone.transform);
            }
            return clone;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }

        internal virtual Component CloneFor(GameObject owner)
        {
            // Fields are copied shallowly, so the clone shares its lists and arrays with the
            // original and still refers to the original's objects inside the copied hierarchy.
            // Unity copies serialized fields and points references within the hierarchy at the
            // clones.
            var copy = (Component)MemberwiseClone();
            copy.m_GameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;
        internal bool m_Awoken, m_EnableSent;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (m_Destroyed || !m_GameObject.activeInHierarchy) return;
                if (value) Activate();
                else Deactivate();
            }
        }

        public bool isActiveAndEnabled { get { return m_Enabled && !m_Destroyed && m_GameObject.activeInHierarchy; } }

        internal void Activate()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                OnAwake();
            }
            if (m_Enabled && !m_EnableSent && !m_Destroyed && m_GameObject.activeInHierarchy)
            {
                m_EnableSent = true;
                Send("OnEnable");
            }
        }

        // Coroutines stop when the object goes inactive.
        internal void Deactivate()
        {
            if (m_EnableSent)
            {
                m_EnableSent = false;
                Send("OnDisable");
            }
            if (!m_GameObject.activeInHierarchy && this is MonoBehaviour mb) mb.StopAllCoroutines();
        }

        internal virtual void OnAwake() { }
        internal virtual void Send(string message) { }

        internal override Component CloneFor(GameObject owner)
        {
            var copy = (Behaviour)base.CloneFor(owner);
            copy.m_Awoken = copy.m_EnableSent = false;
            return copy;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;
        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (s_Methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return s_Methods[(type, name)] = m;
        }

        // As a delegate, so that a fault's stack trace is the same on every call.
        internal void Call(MethodInfo m)
        {
            try
            {
                ((Action)Delegate.CreateDelegate(typeof(Action), this, m))();
            }
            catch (Exception e)
            {
                Debug.LogException(e, this);
            }
        }

        /// <summary>
        /// A message method that does not return void, such as an IEnumerator Start, cannot be
        /// bound to Action. Call therefore logs an ArgumentException. Unity runs such a Start as a
        /// coroutine.
        /// </summary>
        internal override void Send(string message)
        {
            MethodInfo m = FindMethod(GetType(), message);
            if (m != null) Call(m);
        }

        internal override void OnAwake() { Send("Awake"); }

        internal void SendDestroy()
        {
            if (m_Awoken && !m_Destroyed) Send("OnDestroy");
            StopAllCoroutines();
            CancelInvoke();
        }

        internal override Component CloneFor(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CloneFor(owner);
            copy.m_Started = false;
            return copy;
        }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }

        /// <summary>Goes on while the object is inactive, until cancelled or destroyed.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            MethodInfo m = FindMethod(GetType(), methodName);
            EngineLoop.s_Invokes.Add(new EngineLoop.InvokeTimer { m_Owner = this, m_Method = m, m_Due = Time.time + time, m_Repeat = repeatRate });
        }

        public void CancelInvoke() { EngineLoop.s_Invokes.RemoveAll(i => i.m_Owner == (object)this); }

        public void CancelInvoke(string methodName)
        {
            EngineLoop.s_Invokes.RemoveAll(i => i.m_Owner == (object)this && i.m_Method.Name == methodName);
        }

        /// <summary>Runs the routine at once up to its first yield; null when the object is inactive.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (m_Destroyed || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            EngineLoop.s_Coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in EngineLoop.s_Coroutines.ToArray())
                if (c.m_Owner == (object)this) c.Stop();
        }
    }

    public class Transform : Component
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        internal Vector3 m_LocalPosition;
        internal Quaternion m_LocalRotation = Quaternion.identity;

        // Only the caller clears it.
        public bool hasChanged { get; set; } = true;

        public Transform parent { get { return m_Parent; } }
        public int childCount { get { return m_Children.Count; } }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; hasChanged = true; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = value; hasChanged = true; }
        }

        public Vector3 position
        {
            // This stub has no scale, so world position composes only parent rotation and
            // translation. Unity also applies each parent's scale.
            get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_Parent.rotation * m_LocalPosition; }
            set { localPosition = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        // Activation follows the new parent.
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            bool was = m_GameObject.activeInHierarchy;
            SetParentInternal(parent, worldPositionStays);
            if (was != m_GameObject.activeInHierarchy) m_GameObject.SendActivation();
        }

        internal void SetParentInternal(Transform parent, bool worldPositionStays)
        {
            if (parent == m_Parent) return;
            Vector3 pos = position;
            Quaternion rot = rotation;
            m_Parent?.m_Children.Remove(this);
            m_Parent = parent;
            parent?.m_Children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
            hasChanged = true;
        }

        internal override Component CloneFor(GameObject owner)
        {
            Transform copy = this is RectTransform rt ? new RectTransform { m_AnchoredPosition = rt.m_AnchoredPosition, m_SizeDelta = rt.m_SizeDelta } : new Transform();
            copy.m_GameObject = owner;
            copy.m_LocalPosition = m_LocalPosition;
            copy.m_LocalRotation = m_LocalRotation;
            return copy;
        }
    }

    // Anchored and pivoted at its parent's centre.
    public class RectTransform : Transform
    {
        public enum Axis { Horizontal = 0, Vertical = 1 }

        internal Vector2 m_AnchoredPosition, m_SizeDelta;

        public Vector2 anchoredPosition
        {
            get { return m_AnchoredPosition; }
            set { m_AnchoredPosition = value; hasChanged = true; }
        }

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; hasChanged = true; }
        }

        public Rect rect { get { return new Rect(-m_SizeDelta.x / 2, -m_SizeDelta.y / 2, m_SizeDelta.x, m_SizeDelta.y); } }

        public Vector2 offsetMin
        {
            get { return m_AnchoredPosition - m_SizeDelta * 0.5f; }
            set { SetOffsets(value, offsetMax); }
        }

        public Vector2 offsetMax
        {
            get { return m_AnchoredPosition + m_SizeDelta * 0.5f; }
            set { SetOffsets(offsetMin, value); }
        }

        void SetOffsets(Vector2 min, Vector2 max)
        {
            m_SizeDelta = max - min;
            anchoredPosition = (min + max) * 0.5f;
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            if (axis == Axis.Horizontal) m_SizeDelta.x = size;
            else m_SizeDelta.y = size;
            hasChanged = true;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Starts at 0 and keeps whatever the caller sets. In Unity it defaults to the screen's
        /// aspect ratio.
        /// </summary>
        public float aspect { get; set; }
    }

    public class Animation : Behaviour { }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class ExecuteInEditMode : Attribute { }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
