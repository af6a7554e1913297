// Stand-in for the Unity engine's Renderer: nothing is drawn; it holds its material and sorting (no engine here).
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material shared = new Material { name = "Default-Material" };
        bool instanced;
        public int sortingOrder { get; set; }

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

        internal override void CopyFrom(Component source, System.Collections.Generic.Dictionary<Object, Object> map)
        {
            base.CopyFrom(source, map);
            instanced = false;
        }
    }
}
