// Stand-in for the game engine's object model (UnityEngine): Object, GameObject, Component,
// Behaviour, MonoBehaviour and Transform. Written from the calls in src/; Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        /// <summary>A destroyed object is false and equals null, as the scripts rely on.</summary>
        public static implicit operator bool(Object o) { return !Dead(o); }
        public static bool operator ==(Object a, Object b)
        {
            bool da = Dead(a), db = Dead(b);
            return da || db ? da && db : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object && this == (Object)o; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Engine.Clone(original, position, rotation, null);
        }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Clone(original, null, null, parent); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Engine.Clone(original, position, rotation, null);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.ActiveObjects())
                foreach (Component c in go.components)
                    if (c is T && !c.destroyed) return (T)(object)c;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true;
        internal bool isPrefab;
        readonly Transform ownTransform;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            Attach(ownTransform);
            Engine.AddRoot(this);
        }

        public Transform transform { get { return ownTransform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !selfActive) return false;
                Transform p = ownTransform.parent;
                return p == null ? !isPrefab : p.gameObject.activeInHierarchy;
            }
        }
        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (selfActive == value || destroyed) return;
            bool parentActive = ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy;
            if (!parentActive) { selfActive = value; return; }
            if (!value) Engine.Deactivating(this);
            selfActive = value;
            if (value) Engine.Activated(this);
        }

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T) return (T)(object)c;
            return default(T);
        }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
                if (c is T) list.Add((T)(object)c);
            return list.ToArray();
        }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.components)
                if (c is T) list.Add((T)(object)c);
            foreach (Transform child in go.transform.children)
                Collect(child.gameObject, includeInactive, list);
        }

        /// <summary>An active object of the loaded scene by name, or by a path of names.</summary>
        public static GameObject Find(string name)
        {
            // Trimming the slashes makes "/A" match any active A, whatever its depth. In Unity a
            // leading slash limits the search to root objects.
            string[] path = name.Trim('/').Split('/');
            foreach (GameObject go in Engine.ActiveObjects())
            {
                if (go.name != path[path.Length - 1]) continue;
                Transform t = go.transform;
                bool match = true;
                for (int i = path.Length - 2; i >= 0 && match; i--)
                {
                    t = t.parent;
                    match = t != null && t.name == path[i];
                }
                if (match) return go;
            }
            return null;
        }
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.ActiveObjects())
                if (go.tag == tag) return go;
            return null;
        }
        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in Engine.ActiveObjects())
                if (go.tag == tag) list.Add(go);
            return list.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public bool CompareTag(string t) { return owner.tag == t; }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return owner.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                Engine.EnabledChanged(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Invoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
        public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return Engine.StartCoroutine(this, null, methodName); }
        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal float resumeAt;
        internal int resumeFrame;
        internal Coroutine waitingFor;
        internal bool done;
    }

    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
        }
        public Vector3 position
        {
            get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
            set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
            set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, q = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : q.x / s.x, s.y == 0 ? 0 : q.y / s.y, s.z == 0 ? 0 : q.z / s.z);
        }

        public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count) throw new ArgumentOutOfRangeException("index", "Transform child out of bounds");
            return children[index];
        }
        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform found = null;
                foreach (Transform c in t.children) if (c.name == part) { found = c; break; }
                if (found == null) return null;
                t = found;
            }
            return t;
        }

        public void SetParent(Transform p) { SetParent(p, true); }
        /// <summary>
        /// When worldPositionStays is true, only position and rotation are restored. localScale is
        /// left as it was, so the world scale changes under a scaled parent. Unity also adjusts the
        /// scale so the world scale stays the same.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            bool wasActive = owner.activeInHierarchy;
            if (parentTransform != null) parentTransform.children.Remove(this);
            else Engine.RemoveRoot(owner);
            parentTransform = p;
            if (p != null) p.children.Add(this);
            else Engine.AddRoot(owner);
            if (worldPositionStays) { position = pos; rotation = rot; }
            Engine.HierarchyMoved(owner, wasActive);
        }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRot = Quaternion.Normalize(localRot * q);
            else rotation = Quaternion.Normalize(q * rotation);
        }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
        public void Rotate(Vector3 axis, float angle) { localRot = Quaternion.Normalize(localRot * Quaternion.AngleAxis(angle, axis)); }
        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d);
        }
    }
}
