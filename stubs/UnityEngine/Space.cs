// Stand-in for the Unity engine's Space (no engine here).
namespace UnityEngine
{
    public enum Space { World, Self }
}
