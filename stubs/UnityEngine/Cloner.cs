// Part of the Unity engine stand-in: Object.Instantiate's copy of a GameObject tree.
//
// Every object and component is copied; a game script's serialized fields (public or [SerializeField], not
// [NonSerialized], of a serializable kind) are copied and its other fields keep their initial values, as in
// Unity; the stand-ins' own components copy all their fields. References to objects of the copied tree are
// replaced by the copies; arrays and lists are new ones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static Dictionary<Object, Object> NewMap() => new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);

        /// <summary>The copy (named "Name(Clone)") is a root; it wakes
        /// once fully built, if active.</summary>
        internal static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
        {
            var pairs = new List<(Component from, Component to)>();
            GameObject copy = Build(original, null, map, pairs);
            copy.name = original.name + "(Clone)";
            foreach (var (from, to) in pairs) to.CopyFrom(from, map);
            if (original.activeState) copy.SetActive(true);
            return copy;
        }

        static GameObject Build(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go.activeState = parent != null && src.activeState; // the root stays inactive until built
            if (parent != null)
            {
                go.transform.parentTransform = parent;
                parent.children.Add(go.transform);
            }
            map[src] = go;
            for (int i = 0; i < src.components.Count; i++)
            {
                Component from = src.components[i];
                if (from.destroyed) continue;
                Component to = i == 0 ? go.transform : go.AddRaw(from.GetType());
                map[from] = to;
                pairs.Add((from, to));
            }
            foreach (Transform child in src.transform.children) Build(child.owner, go.transform, map, pairs);
            return go;
        }

        internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                bool standIn = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsLiteral || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (!standIn && (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeFieldAttribute), true)) || !Serializable(f.FieldType))) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
                }
            }
        }

        static bool Serializable(Type t)
        {
            if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
            return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            switch (value)
            {
                // A null field of a serializable class stays null in the copy, unlike Unity, whose
                // serializer gives the copy a new default instance there.
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object copy) ? copy : o;
                case string _: return value;
                case Array a when a.Rank == 1:
                    {
                        var b = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                        for (int i = 0; i < a.Length; i++) b.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                        return b;
                    }
                case IList list when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    {
                        var b = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object item in list) b.Add(CopyValue(item, map, depth + 1));
                        return b;
                    }
                case IDictionary dict when value.GetType().GetConstructor(Type.EmptyTypes) != null:
                    {
                        var b = (IDictionary)Activator.CreateInstance(value.GetType());
                        foreach (DictionaryEntry e in dict) b[e.Key] = CopyValue(e.Value, map, depth + 1);
                        return b;
                    }
            }
            Type type = value.GetType();
            if (type.IsValueType || depth > 4 || !type.IsDefined(typeof(SerializableAttribute), false) || type.Assembly == typeof(object).Assembly
                || typeof(Delegate).IsAssignableFrom(type)) return value;
            object clone = memberwiseClone.Invoke(value, null);
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Declared))
                    if (!f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false)) f.SetValue(clone, CopyValue(f.GetValue(value), map, depth + 1));
            return clone;
        }
    }
}
