// Stand-in for UnityEngine.GameObject: components, active state, tags, Find by name or path, messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool live;        // in the world (not a template loaded from Resources)
        internal bool activeState; // activeInHierarchy as last announced to the behaviours
        bool active = true;
        Transform t;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            t = new Transform();
            t.Attach(this);
            components.Add(t);
            if (live)
            {
                this.live = true;
                activeState = true;
                StandIn.roots.Add(this);
            }
        }

        public Transform transform { get { return t; } }

        public GameObject gameObject { get { return this; } }

        /// <summary>
        /// Accepts any string, unlike Unity, which throws when a tag that is not defined in the
        /// project's tag list is set.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool CompareTag(string tag) { return this.tag == tag; }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy { get { return live && active && (t.parent == null || t.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            active = value;
            StandIn.Refresh(this);
        }

        internal void SetActiveQuiet(bool value) { active = value; }

        /// <summary>Brings a built hierarchy (a clone) into the world and wakes it, parents first.</summary>
        internal void GoLive()
        {
            var order = new List<GameObject>();
            AddTree(this, order);
            StandIn.GoLive(order);
        }

        static void AddTree(GameObject go, List<GameObject> order)
        {
            order.Add(go);
            foreach (Transform child in go.t.children)
                AddTree(child.gameObject, order);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = Serialization.NewComponent(this, type);
            if (activeState)
                StandIn.Wake(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c))
                    return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            GetComponents(list);
            return list.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (Component c in components)
                if (c is T tc)
                    results.Add(tc);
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
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !(go.live ? go.activeInHierarchy : go.activeSelf))
                return;
            foreach (Component c in go.components)
                if (c is T tc)
                    list.Add(tc);
            foreach (Transform child in go.t.children)
                Collect(child.gameObject, includeInactive, list);
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed)
                    received |= StandIn.CallMessage(mb, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            bool fromRoot = name.StartsWith("/");
            foreach (GameObject go in StandIn.ActiveObjects())
                if (PathMatches(go.t, parts, fromRoot))
                    return go;
            return null;
        }

        static bool PathMatches(Transform t, string[] parts, bool fromRoot)
        {
            int last = fromRoot ? 1 : 0;
            for (int i = parts.Length - 1; i >= last; i--)
            {
                if (t == null || t.name != parts[i])
                    return false;
                t = t.parent;
            }
            return !fromRoot || t == null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        /// <summary>
        /// A tag that is not defined just matches nothing here, giving an empty array (and null
        /// from FindGameObjectWithTag above), whereas Unity throws for an undefined tag.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (GameObject go in StandIn.ActiveObjects())
                if (go.tag == tag)
                    list.Add(go);
            return list.ToArray();
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }
}
