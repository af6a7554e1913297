// Stand-in for the Unity engine's AsyncOperation (a scene load); done when the load has run (no engine here).
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}
