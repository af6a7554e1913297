// Stand-in for the Unity engine's WrapMode (no engine here).
namespace UnityEngine
{
    public enum WrapMode { Default = 0, Loop = 2, PingPong = 4, ClampForever = 8 }
}
