// Stand-in for the Unity engine's Collider (no engine here).
namespace UnityEngine
{
    public class Collider : Component
    {
        /// <summary>A disabled collider takes no part in trigger checks.</summary>
        public bool enabled { get; set; } = true;
    }
}
