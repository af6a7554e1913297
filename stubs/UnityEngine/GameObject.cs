// Stand-in for the Unity engine's GameObject: a named, taggable, activatable holder of components (no engine here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeState = true;
        internal bool isTemplate;          // a prefab kept by Resources, out of the scene
        internal bool dontDestroyOnLoad;   // meaningful on roots

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            isTemplate = Prefabs.Building;
            AddRaw(typeof(Transform));
            if (!isTemplate) Engine.Register(this);
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf => activeState;

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentTransform)
                    if (!t.owner.activeState || t.owner.isTemplate && t.parentTransform == null) return false;
                return !destroyed;
            }
        }

        /// <summary>Scripts of the objects that become active get Awake (first time) and OnEnable; those that
        /// become inactive get OnDisable and lose their coroutines.</summary>
        public void SetActive(bool value)
        {
            if (activeState == value) return;
            bool was = activeInHierarchy;
            activeState = value;
            if (was != activeInHierarchy) Scripts.ActiveChanged(this, !was);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Required components come first; a game script's unset public references are bound
        /// (see Binder); then Awake/OnEnable run if the object is active.</summary>
        public Component AddComponent(Type type) => Scripts.Add(this, type, 0);

        // Adds without binding or waking (Instantiate and prefab building).
        internal Component AddRaw(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            if (!isTemplate) Engine.Register(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component[] GetComponents(Type type) => components.FindAll(type.IsInstanceOfType).ToArray();

        public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T), false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);

        /// <summary>Itself first, then its descendants (active ones unless includeInactive).</summary>
        public Component GetComponentInChildren(Type type, bool includeInactive = false)
        {
            Component[] all = GetComponentsInChildren(type, includeInactive);
            return all.Length > 0 ? all[0] : null;
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
            => Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c);

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var found = new List<Component>();
            Collect(transform, type, includeInactive, found);
            return found.ToArray();
        }

        static void Collect(Transform t, Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !t.owner.activeInHierarchy) return;
            foreach (Component c in t.owner.components)
                if (type.IsInstanceOfType(c)) found.Add(c);
            foreach (Transform child in t.children) Collect(child, type, includeInactive, found);
        }

        /// <summary>Calls the named method (any access, inherited too; with the value if it takes one) on every
        /// script of this object. Nothing happens on an inactive object.</summary>
        public void SendMessage(string methodName) => Scripts.SendMessage(this, methodName);

        /// <summary>The first active object of that name; "a/b" is a path (a leading "/" means a root).</summary>
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (!name.Contains('/'))
            {
                foreach (GameObject go in Engine.LiveObjects())
                    if (go.name == name && go.activeInHierarchy) return go;
                return null;
            }
            bool rootOnly = name.StartsWith("/");
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = path.Substring(0, slash), rest = path.Substring(slash + 1);
            foreach (GameObject go in Engine.LiveObjects())
            {
                if (go.name != first || rootOnly && go.transform.parent != null) continue;
                Transform found = go.transform.Find(rest);
                if (found != null && found.owner.activeInHierarchy) return found.owner;
            }
            return null;
        }
    }
}
