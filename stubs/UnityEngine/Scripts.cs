// Part of the Unity engine stand-in: finds and calls script messages by reflection, as Unity does, and runs
// the Awake/OnEnable/OnDisable life cycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Scripts
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

        /// <summary>The method of that name (any access) declared closest to the script's type, taking no
        /// parameter or one (preferring one when <paramref name="withArgument"/>); null if none.</summary>
        internal static MethodInfo FindMethod(Type type, string name, bool withArgument)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo[] found))
            {
                found = new MethodInfo[2];
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && found[0] == null && found[1] == null; t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(Declared))
                    {
                        int n = m.GetParameters().Length;
                        if (m.Name == name && n <= 1 && !m.IsGenericMethodDefinition && found[n] == null) found[n] = m;
                    }
                methods[(type, name)] = found;
            }
            return withArgument ? found[1] ?? found[0] : found[0] ?? found[1];
        }

        /// <summary>Calls the message if the script has it; false if it has none.</summary>
        internal static bool Send(MonoBehaviour script, string message) => Send(script, message, null, false);

        internal static bool Send(MonoBehaviour script, string message, object argument, bool withArgument)
        {
            MethodInfo m = FindMethod(script.GetType(), message, withArgument);
            if (m == null) return false;
            Call(script, m, argument);
            return true;
        }

        // Errors are reported (see Engine.ScriptErrors) and the loop goes on, as in Unity. A message written
        // as a coroutine (IEnumerator Start ...) is started as one.
        internal static void Call(MonoBehaviour script, MethodInfo m, object argument)
        {
            object[] args = null;
            if (m.GetParameters().Length == 1)
            {
                Type p = m.GetParameters()[0].ParameterType;
                args = new[] { argument ?? (p.IsValueType ? Activator.CreateInstance(p) : null) };
            }
            object result;
            try { result = m.Invoke(script, args); }
            catch (TargetInvocationException e) { Engine.ReportError(e.InnerException); return; }
            catch (ArgumentException e) { Engine.ReportError(e); return; }
            // Unity rejects Awake or Update written as a coroutine with a script error, but this
            // stub starts any message that returns an IEnumerator as a coroutine, provided the
            // script is still alive and its object is active.
            if (result is IEnumerator routine && !script.destroyed && script.gameObject.activeInHierarchy)
                script.StartCoroutine(routine);
        }

        internal static void SendMessage(GameObject go, string name)
        {
            if (go == null || !go.activeInHierarchy) return;
            bool received = false;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed)
                    received |= Send(mb, name);
            if (!received)
                Debug.LogError("SendMessage " + name + " has no receiver! (" + go.name + ")");
        }

        internal static Component Add(GameObject go, Type type, int bindDepth)
        {
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
                throw new ArgumentException("AddComponent: " + type + " is not a component that can be added");
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type required in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (required != null && go.GetComponent(required) == null) Add(go, required, bindDepth);
            Component c = go.AddRaw(type);
            if (c is MonoBehaviour mb)
            {
                Binder.Bind(mb, bindDepth);
                if (go.activeInHierarchy) Wake(mb);
            }
            return c;
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            Send(mb, "Awake");
            if (mb.enabledState && !mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
        }

        /// <summary>The activeInHierarchy of <paramref name="root"/>'s tree has just changed.</summary>
        internal static void ActiveChanged(GameObject root, bool nowActive)
        {
            var affected = new List<GameObject>();
            Collect(root.transform, affected);
            foreach (GameObject go in affected)
            {
                if (go.activeInHierarchy != nowActive) continue;
                foreach (Component c in go.components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                    if (nowActive)
                    {
                        if (!mb.awoken) Wake(mb);
                        else if (mb.enabledState) Send(mb, "OnEnable");
                    }
                    else
                    {
                        if (mb.awoken && mb.enabledState) Send(mb, "OnDisable");
                        mb.StopAllCoroutines();
                    }
                }
            }
        }

        static void Collect(Transform t, List<GameObject> into)
        {
            into.Add(t.owner);
            foreach (Transform child in t.children)
                if (child.owner.activeState) Collect(child, into);
        }

        /// <summary>OnDisable (if it was enabled on an active object) and OnDestroy (if it woke), then the script is gone.</summary>
        internal static void Destroyed(MonoBehaviour mb, bool wasActive)
        {
            if (mb.awoken && mb.enabledState && wasActive) Send(mb, "OnDisable");
            mb.StopAllCoroutines();
            Engine.CancelInvoke(mb, null);
            if (mb.awoken) Send(mb, "OnDestroy");
            mb.StopAllCoroutines();
        }
    }
}
