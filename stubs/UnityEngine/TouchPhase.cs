// Stand-in for the Unity engine's TouchPhase (no engine here).
namespace UnityEngine
{
    public enum TouchPhase { }
}
