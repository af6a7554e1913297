// Part of the Unity engine stand-in: fills a game script's unset public references as a loaded prefab or
// scene would have them (the Inspector's links), before its Awake.
//
// For each public instance field of a UnityEngine.Object type (or an array of one) that is null and not
// [HideInInspector]: the descendant named like the field (case-insensitive), taking from it the component of
// the field's type (added if missing) or the GameObject/Transform itself; else a component of that type on the
// object itself or an ancestor; else, for a singleton-like script type (one with a static field of its own type),
// an existing one anywhere in the scene; else a new blank child named after the field carrying that type (its own
// fields bound likewise, up to MaxDepth levels). An array field takes the children of the child of that name (or
// is empty). Material fields get a new material. Only the game's scripts are bound, not the stand-ins' own.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Binder
    {
        const int MaxDepth = 3;
        static readonly Dictionary<Type, bool> singletonLike = new Dictionary<Type, bool>();

        internal static void Bind(MonoBehaviour mb, int depth)
        {
            Type type = mb.GetType();
            if (depth < 0 || depth > MaxDepth || type.Assembly == typeof(Object).Assembly) return;
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.DeclaringType.Assembly == typeof(Object).Assembly
                    || f.IsDefined(typeof(HideInInspectorAttribute), true)) continue;
                Type ft = f.FieldType;
                if (ft.IsArray && typeof(Object).IsAssignableFrom(ft.GetElementType()))
                {
                    if (f.GetValue(mb) == null) f.SetValue(mb, BindArray(mb, f.Name, ft.GetElementType(), depth));
                }
                else if (typeof(Object).IsAssignableFrom(ft) && Object.IsNull((Object)f.GetValue(mb)))
                {
                    Object value = BindOne(mb, f.Name, ft, depth);
                    if (value != null) f.SetValue(mb, value);
                }
            }
        }

        static Object BindOne(MonoBehaviour mb, string name, Type ft, int depth)
        {
            GameObject go = mb.gameObject;
            if (ft == typeof(Material)) return new Material { name = name };
            bool isComponent = typeof(Component).IsAssignableFrom(ft);
            if (ft != typeof(GameObject) && !isComponent) return null;
            Transform named = FindDescendant(go.transform, name);
            if (named != null) return Take(named.owner, ft, depth);
            if (isComponent && ft != typeof(Transform))
            {
                for (Transform t = go.transform; t != null; t = t.parentTransform)
                    foreach (Component c in t.owner.components)
                        if (ft.IsInstanceOfType(c) && c != mb) return c;
                if (!go.isTemplate && IsSingletonLike(ft))
                    foreach (GameObject other in Engine.LiveObjects())
                    {
                        Component c = other.GetComponent(ft);
                        if (c != null) return c;
                    }
                if (Concrete(ft) == null) return null;
            }
            var child = new GameObject(name);
            child.transform.SetParent(go.transform, false);
            return Take(child, ft, depth);
        }

        static Array BindArray(MonoBehaviour mb, string name, Type elementType, int depth)
        {
            var items = new List<Object>();
            Transform named = FindDescendant(mb.transform, name);
            if (named != null && (elementType == typeof(GameObject) || typeof(Component).IsAssignableFrom(elementType)))
                foreach (Transform child in named.children)
                {
                    Object item = Take(child.owner, elementType, depth);
                    if (item != null) items.Add(item);
                }
            Array array = Array.CreateInstance(elementType, items.Count);
            for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
            return array;
        }

        static Object Take(GameObject go, Type ft, int depth)
        {
            if (ft == typeof(GameObject)) return go;
            Component c = go.GetComponent(ft);
            if (c != null) return c;
            Type concrete = Concrete(ft);
            return concrete == null ? null : Scripts.Add(go, concrete, depth + 1);
        }

        static Type Concrete(Type t)
        {
            if (t == typeof(Collider)) return typeof(BoxCollider);
            if (t == typeof(Renderer)) return typeof(MeshRenderer);
            if (t.IsAbstract || t.IsInterface || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)) return null;
            return t;
        }

        // Breadth first, the object itself excluded.
        static Transform FindDescendant(Transform root, string name)
        {
            var queue = new Queue<Transform>(root.children);
            while (queue.Count > 0)
            {
                Transform t = queue.Dequeue();
                if (string.Equals(t.name, name, StringComparison.OrdinalIgnoreCase)) return t;
                foreach (Transform child in t.children) queue.Enqueue(child);
            }
            return null;
        }

        static bool IsSingletonLike(Type type)
        {
            if (singletonLike.TryGetValue(type, out bool yes)) return yes;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && !yes; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType.IsAssignableFrom(type)) yes = true;
            return singletonLike[type] = yes;
        }
    }
}
