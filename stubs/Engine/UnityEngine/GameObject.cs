// Stand-in for part of the Unity engine: GameObject (components, activation, messages, Find).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool dontDestroyOnLoad;
        // A blank stand-in for a prefab or object that has no data: GetComponent<T> adds T the first time.
        internal bool placeholder;
        // An asset (a loaded prefab): not in the scene, its components get no life-cycle calls.
        internal bool isAsset;
        Transform m_Transform;
        string m_Name;
        string m_Tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, bool asset)
        {
            m_Name = name;
            isAsset = asset;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            components.Add(m_Transform);
            if (!asset) EngineHost.RegisterRoot(this);
        }

        internal override string GetObjectName() { return m_Name ?? ""; }
        internal override void SetObjectName(string value) { m_Name = value; }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return m_Transform; } }
        /// <summary>
        /// Any int is stored here, while Unity accepts only layers 0 to 31 and logs an error for
        /// others.
        /// </summary>
        public int layer { get; set; }
        public bool isStatic { get; set; }
        /// <summary>
        /// Any string is accepted and compared here, so an undefined tag gives false from
        /// CompareTag, unlike Unity, which reports an error for a tag that is not defined.
        /// </summary>
        public string tag { get { return m_Tag; } set { m_Tag = value; } }
        public bool CompareTag(string tag) { return m_Tag == tag; }

        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
                    if (!t.m_GameObject.m_ActiveSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            EngineHost.Refresh(this);
        }

        public void SetActiveRecursively(bool state)
        {
            foreach (Transform t in m_Transform.SelfAndDescendants().ToList()) t.gameObject.m_ActiveSelf = state;
            EngineHost.Refresh(this);
        }

        // ---- components ----

        public Component AddComponent(Type componentType) { return EngineHost.AddComponent(this, componentType, true); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            // Unlike Unity, which gives null when no component matches, a placeholder object gets
            // a new component of the asked type here, so the same call later finds it in the loop
            // above.
            if (placeholder && EngineHost.CanAdd(type)) return EngineHost.AddComponent(this, type, true);
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                if (c.GetType().Name == type && !c.destroyed) return c;
            return null;
        }

        public T[] GetComponents<T>() { return GetComponents(typeof(T)).Cast<T>().ToArray(); }
        public Component[] GetComponents(Type type) { return components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (Transform t in m_Transform.SelfAndDescendants())
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                foreach (Component c in t.gameObject.components)
                    if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            }
            // As in GetComponent, a placeholder answers a miss by adding the component to itself
            // rather than to a child, where Unity would give null.
            if (placeholder && EngineHost.CanAdd(type)) return EngineHost.AddComponent(this, type, true);
            return null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
        public void GetComponentsInChildren<T>(List<T> results) { results.Clear(); results.AddRange(GetComponentsInChildren<T>(false)); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> found = new List<Component>();
            foreach (Transform t in m_Transform.SelfAndDescendants())
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                foreach (Component c in t.gameObject.components)
                    if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
            }
            // Copies of a blank prefab placed under this object hold what the prefab would have held: T on each.
            if (found.Count == 0 && EngineHost.CanAdd(type))
                foreach (Transform t in m_Transform.Cast<Transform>().ToList())
                    if (t.gameObject.placeholder && t.gameObject.name.EndsWith("(Clone)") && t.gameObject.components.All(c => c is Transform)
                        && (includeInactive || t.gameObject.activeInHierarchy))
                        found.Add(EngineHost.AddComponent(t.gameObject, type, true));
            return found.ToArray();
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                foreach (Component c in t.gameObject.components)
                    if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            }
            return null;
        }

        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                foreach (Component c in t.gameObject.components)
                    if (c is T && !c.destroyed) found.Add((T)(object)c);
            }
            return found.ToArray();
        }

        // ---- messages ----

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = EngineHost.Message(this, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
                received |= EngineHost.Message(t.gameObject, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool received = false;
            foreach (Transform t in m_Transform.SelfAndDescendants().ToList())
                if (t.gameObject.activeInHierarchy) received |= EngineHost.Message(t.gameObject, methodName, parameter);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        // ---- finding ----

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool absolute = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in EngineHost.AllObjects)
            {
                if (!go.activeInHierarchy) continue;
                if (Transform.PathMatches(go.transform, parts, absolute)) return go;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array in this stub, unlike Unity, which
            // throws.
            return EngineHost.AllObjects.Where(go => go.activeInHierarchy && go.m_Tag == tag).ToArray();
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>();
            go.AddComponent<MeshRenderer>();
            // Every primitive gets a BoxCollider and a MeshFilter with no mesh assigned, unlike
            // Unity, which fills in the shape's mesh and gives a sphere a SphereCollider, a
            // capsule or cylinder a CapsuleCollider and a plane or quad a MeshCollider.
            go.AddComponent<BoxCollider>();
            return go;
        }
    }

    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }
}
