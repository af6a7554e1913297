// Stand-in for the Unity engine's Resources: text files and the prefab list under Engine.ResourcesPath (no engine here).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, TextAsset> texts = new Dictionary<string, TextAsset>();

        /// <summary>&lt;path&gt;.txt gives a TextAsset; otherwise the prefab named by the path's last part
        /// (from Prefabs.txt, or a blank GameObject of that name if not listed). Instantiate builds copies.</summary>
        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance ?? typeof(Object);
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                TextAsset text = LoadText(path);
                if (text != null || type == typeof(TextAsset)) return text;
            }
            if (!type.IsAssignableFrom(typeof(GameObject)) && !typeof(Component).IsAssignableFrom(type)) return null;
            GameObject prefab = Prefabs.Get(path.Substring(path.LastIndexOf('/') + 1));
            if (!typeof(Component).IsAssignableFrom(type)) return prefab;
            Component c = prefab.GetComponent(type);
            if (c == null && !type.IsAbstract)
            {
                Prefabs.Building = true;
                try { c = prefab.AddComponent(type); } finally { Prefabs.Building = false; }
            }
            return c;
        }

        static TextAsset LoadText(string path)
        {
            string file = Path.Combine(Engine.ResourcesPath, path + ".txt");
            if (texts.TryGetValue(file, out TextAsset cached)) return cached;
            if (!File.Exists(file)) return null;
            var asset = new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) };
            texts[file] = asset;
            return asset;
        }

        internal static void Reset()
        {
            texts.Clear();
            Prefabs.Reset();
        }
    }
}
