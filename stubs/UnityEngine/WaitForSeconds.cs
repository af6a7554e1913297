// Stand-in for the Unity engine's WaitForSeconds: a coroutine resumes after that much scaled time (no engine here).
namespace UnityEngine
{
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
