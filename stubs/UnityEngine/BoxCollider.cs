// Stand-in for the Unity engine's BoxCollider: its world box (rotation ignored) drives OnTriggerEnter (no engine here).
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;
    }
}
