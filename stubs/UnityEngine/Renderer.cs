// Stand-in for the Unity engine's Renderer: nothing is drawn; it holds its material and sorting (no engine here).
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material shared = new Material { name = "Default-Material" };
        bool instanced;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        public bool isVisible => enabled && gameObject.activeInHierarchy;

        /// <summary>This renderer's own material: the shared one is copied on first use, as in Unity.</summary>
        public Material material
        {
            get
            {
                if (!instanced && shared != null) shared = new Material(shared) { name = shared.name + " (Instance)" };
                instanced = true;
                return shared;
            }
            set { shared = value; instanced = true; }
        }

        public Material sharedMaterial { get => shared; set { shared = value; instanced = false; } }
        public Material[] materials { get => new[] { material }; set => material = value.Length > 0 ? value[0] : null; }
        public Material[] sharedMaterials { get => new[] { shared }; set => sharedMaterial = value.Length > 0 ? value[0] : null; }

        internal override void CopyFrom(Component source, System.Collections.Generic.Dictionary<Object, Object> map)
        {
            base.CopyFrom(source, map);
            instanced = false;
        }
    }
}
