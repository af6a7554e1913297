// Stand-in for the Unity engine's Material: shader properties are only stored (no engine here).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

        public Material() { name = "Material"; }

        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
            vectors = new Dictionary<string, Vector4>(source.vectors);
            renderQueue = source.renderQueue;
        }
        /// <summary>
        /// This starts at a fixed 2000 here. In Unity the default render queue comes from the
        /// material's shader.
        /// </summary>
        public int renderQueue { get; set; } = 2000;

        public void SetColor(string propertyName, Color value) => colors[propertyName] = value;
        public void SetFloat(string propertyName, float value) => floats[propertyName] = value;
        public void SetVector(string propertyName, Vector4 value) => vectors[propertyName] = value;
    }
}
