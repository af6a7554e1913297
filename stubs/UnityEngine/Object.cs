// Stand-in for the Unity engine's Object: identity, "destroyed is null" comparisons, Instantiate, Destroy (no engine here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        readonly int instanceId = ++lastId;
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value ?? ""; }
        public int GetInstanceID() => instanceId;
        public override string ToString() => name + " (" + GetType().Name + ")";

        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        // Like Unity: a destroyed object compares equal to null and is false in a condition.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => instanceId;

        /// <summary>Copies a GameObject tree (or the tree of a component, returning the copy's component, or a
        /// Material). Serialized fields are copied; references inside the tree point to the copies; the copy
        /// then wakes (Awake/OnEnable) if it is active. A prefab from Resources gives an active copy.</summary>
        public static Object Instantiate(Object original) => Copy(original);

        static Object Copy(Object original)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            switch (original)
            {
                case GameObject go: return Cloner.Clone(go, Cloner.NewMap());
                case Component c:
                    {
                        var map = Cloner.NewMap();
                        Cloner.Clone(c.gameObject, map);
                        return map[c];
                    }
                case Material m: return new Material(m);
                case TextAsset t: return new TextAsset(t.text) { name = t.name };
                default: throw new ArgumentException("Cannot instantiate " + original.GetType().Name);
            }
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

        /// <summary>Destroys a GameObject (with its children) or a component at the end of the frame,
        /// or t seconds later.</summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.DestroyLater(obj, t);

        /// <summary>The root of the object survives scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        /// <summary>The first component of that type on an active object of the scene, or null.</summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type == typeof(GameObject)) return go;
                Component c = go.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in Engine.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type == typeof(GameObject)) found.Add(go);
                else foreach (Component c in go.GetComponents(type)) found.Add(c);
            }
            return found.ToArray();
        }
    }
}
