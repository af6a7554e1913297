// Part of the Unity engine stand-in: builds prefab templates from the prefab list <Engine.ResourcesPath>/Prefabs.txt.
//
// Format, one line per object:   PrefabName/child/child: Component, Component (x, y, z)
// The path's first part is the prefab's name (Resources.Load and SpawnPool.Spawn use the last part of their path),
// further parts are children, created in the order they first appear; components are type names (game scripts,
// UnityEngine or library types), and an entry "Tag=Name" sets the object's tag instead, "field=value" a public field
// of its scripts (a number, bool, string or enum member name: the value a prefab holds); the optional (x, y, z) is the
// object's local position. "#" starts a comment line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    internal static class Prefabs
    {
        static readonly Regex PositionAtEnd = new Regex(@"\(\s*([-+0-9.eE]+)\s*,\s*([-+0-9.eE]+)\s*,\s*([-+0-9.eE]+)\s*\)\s*$");
        static readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static List<(string[] path, string[] components, Vector3? position)> lines;

        /// <summary>While true, new GameObjects are templates: out of the scene, never awake.</summary>
        internal static bool Building { get; set; }

        /// <summary>The template of that prefab (a blank one if the list does not name it).</summary>
        internal static GameObject Get(string name)
        {
            if (templates.TryGetValue(name, out GameObject template)) return template;
            bool was = Building;
            Building = true;
            try
            {
                template = new GameObject(name);
                var scripts = new List<MonoBehaviour>();
                var values = new List<(GameObject go, string field, string value)>();
                foreach (var (path, components, position) in Lines())
                {
                    if (path[0] != name) continue;
                    Transform t = template.transform;
                    for (int i = 1; i < path.Length; i++)
                    {
                        Transform child = t.Find(path[i]);
                        if (child == null)
                        {
                            child = new GameObject(path[i]).transform;
                            child.SetParent(t, false);
                        }
                        t = child;
                    }
                    if (position.HasValue) t.localPosition = position.Value;
                    foreach (string typeName in components)
                    {
                        if (typeName.StartsWith("Tag=")) { t.owner.tag = typeName.Substring(4); continue; }
                        int eq = typeName.IndexOf('=');
                        if (eq > 0) { values.Add((t.owner, typeName.Substring(0, eq).Trim(), typeName.Substring(eq + 1).Trim())); continue; }
                        Type type = ResolveType(typeName);
                        if (type == null) { Debug.LogError("Prefabs.txt: no component type '" + typeName + "' (prefab " + name + ")"); continue; }
                        if (type == typeof(Transform)) continue;
                        if (Scripts.Add(t.owner, type, -1) is MonoBehaviour mb) scripts.Add(mb);
                    }
                }
                foreach (var (go, field, value) in values) SetField(go, field, value, name);
                foreach (MonoBehaviour mb in scripts) Binder.Bind(mb, 0);
            }
            finally { Building = was; }
            templates[name] = template;
            return template;
        }

        static void SetField(GameObject go, string field, string value, string prefab)
        {
            bool found = false;
            foreach (Component c in go.components)
            {
                FieldInfo f = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public);
                if (f == null) continue;
                f.SetValue(c, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, value) : Convert.ChangeType(value, f.FieldType, CultureInfo.InvariantCulture));
                found = true;
            }
            if (!found) Debug.LogError("Prefabs.txt: no public field '" + field + "' on " + go.name + " (prefab " + prefab + ")");
        }

        static List<(string[], string[], Vector3?)> Lines()
        {
            if (lines != null) return lines;
            lines = new List<(string[], string[], Vector3?)>();
            string file = Path.Combine(Engine.ResourcesPath, "Prefabs.txt");
            if (!File.Exists(file)) return lines;
            int number = 0;
            foreach (string raw in File.ReadAllLines(file))
            {
                number++;
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                Vector3? position = null;
                Match m = PositionAtEnd.Match(line);
                if (m.Success)
                {
                    position = new Vector3(Number(m.Groups[1].Value), Number(m.Groups[2].Value), Number(m.Groups[3].Value));
                    line = line.Substring(0, m.Index).Trim();
                }
                int colon = line.IndexOf(':');
                string pathPart = colon < 0 ? line : line.Substring(0, colon);
                string[] path = Array.ConvertAll(pathPart.Split('/'), s => s.Trim());
                string[] components = colon < 0 ? new string[0]
                    : Array.FindAll(Array.ConvertAll(line.Substring(colon + 1).Split(','), s => s.Trim()), s => s.Length > 0);
                if (Array.Exists(path, p => p.Length == 0))
                {
                    Debug.LogError("Prefabs.txt line " + number + ": bad path '" + pathPart + "'");
                    continue;
                }
                lines.Add((path, components, position));
            }
            return lines;
        }

        static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        /// <summary>A component type by name (full or simple): this assembly first, then the game's ("Game"),
        /// then any other loaded one.</summary>
        internal static Type ResolveType(string name)
        {
            if (types.TryGetValue(name, out Type found)) return found;
            var assemblies = new List<Assembly> { typeof(Object).Assembly };
            try { assemblies.Add(Assembly.Load("Game")); } catch (Exception) { }
            assemblies.AddRange(AppDomain.CurrentDomain.GetAssemblies());
            foreach (Assembly a in assemblies)
            {
                Type[] all;
                try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = Array.FindAll(e.Types, t => t != null); }
                found = Array.Find(all, t => (t.FullName == name || t.Name == name) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
                if (found != null) break;
            }
            if (found != null) types[name] = found;
            return found;
        }

        internal static void Reset()
        {
            templates.Clear();
            lines = null;
        }
    }
}
