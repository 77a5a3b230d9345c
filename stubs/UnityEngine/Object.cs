// Stand-in for Unity's object model: Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour, with the hierarchy, the components and the message methods the scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model. A destroyed Object compares equal to null and is false as a
    /// bool. GameObjects keep their components and child links in lists that Host walks for
    /// lifecycle, messages and cloning.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        string objName = "";

        public virtual string name { get { return objName; } set { objName = value; } }

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object o) { Host.DestroyLater(o); }
        public static void DestroyObject(Object o) { Host.DestroyLater(o); }
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Host.Clone(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Host.Clone(original, parent); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            T clone = (T)Host.Clone(original, parent);
            Transform tr = clone is GameObject g ? g.transform : ((Component)(Object)clone).transform;
            tr.position = position;
            tr.rotation = rotation;
            return clone;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool asset;
        internal bool keep;
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool building)
        {
            this.name = name;
            // Every object gets a RectTransform, where Unity gives non-UI objects a plain
            // Transform.
            transform = new RectTransform();
            transform.Attach(this);
            components.Add(transform);
            if (!building) Host.roots.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && !asset && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            Host.ChangeHierarchy(this, () => active = value);
        }

        public Component AddComponent(Type type) { return Host.AddComponent(this, type, true); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
        public T GetComponent<T>() { return (T)(object)components.FirstOrDefault(c => c is T && !c.destroyed); }
        public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }

        public void SendMessage(string methodName) { Host.Send(this, methodName, null, false); }
        public void SendMessage(string methodName, object value) { Host.Send(this, methodName, value, true); }

        public static GameObject Find(string path) { return Host.FindActive(path); }
    }

    public class Component : Object
    {
        GameObject owner;
        internal void Attach(GameObject go) { owner = go; }
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        public void SendMessage(string methodName) { owner.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
    }

    public class Transform : Component
    {
        internal Transform parentTr;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Transform parent { get { return parentTr; } }
        public Transform root { get { return parentTr == null ? this : parentTr.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 position
        {
            // World position only adds the parents' local positions and ignores their rotation and
            // scale, unlike Unity.
            get { return parentTr == null ? localPosition : parentTr.position + localPosition; }
            set { localPosition = parentTr == null ? value : value - parentTr.position; }
        }
        public Quaternion rotation
        {
            // Rotations compose by adding Euler angles, where Unity multiplies quaternions.
            get { return parentTr == null ? localRotation : Quaternion.Euler(parentTr.rotation.eulerAngles + localRotation.eulerAngles); }
            set { localRotation = parentTr == null ? value : Quaternion.Euler(value.eulerAngles - parentTr.rotation.eulerAngles); }
        }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            Quaternion worldRot = rotation;
            Host.ChangeHierarchy(gameObject, () =>
            {
                if (parentTr != null) parentTr.children.Remove(this);
                else Host.roots.Remove(gameObject);
                parentTr = p;
                if (p != null) p.children.Add(this);
                else if (!gameObject.asset) Host.roots.Add(gameObject);
            });
            if (worldPositionStays)
            {
                position = world;
                rotation = worldRot;
            }
        }

        public void DetachChildren()
        {
            foreach (Transform child in children.ToList()) child.SetParent(null, true);
        }

        public void SetAsLastSibling()
        {
            if (parentTr == null) return;
            parentTr.children.Remove(this);
            parentTr.children.Add(this);
        }

        /// <summary>Finds a descendant by a path of names ("a/b"), active or not.</summary>
        public Transform Find(string path)
        {
            string[] parts = path.Split('/');
            return Find(parts, 0);
        }
        Transform Find(string[] parts, int i)
        {
            if (i == parts.Length) return this;
            foreach (Transform c in children)
            {
                if (c.name != parts[i] || c.destroyed) continue;
                Transform found = c.Find(parts, i + 1);
                if (found != null) return found;
            }
            return null;
        }

        internal IEnumerable<Transform> SelfAndDescendants()
        {
            yield return this;
            foreach (Transform c in children.ToList())
                foreach (Transform d in c.SelfAndDescendants()) yield return d;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;
        internal bool awoken, enableCalled, started;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                Host.Refresh(this);
            }
        }
        public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// There is no check for an inactive object, where Unity refuses to start the coroutine and
        /// logs an error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal object waiting;
        internal float waitLeft;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
