// Stand-in for the Unity engine's SendMessageOptions (no engine here).
namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
