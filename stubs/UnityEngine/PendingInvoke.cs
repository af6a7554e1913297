// Part of the Unity engine stand-in: one scheduled MonoBehaviour.Invoke / InvokeRepeating call.
namespace UnityEngine
{
    internal sealed class PendingInvoke
    {
        internal MonoBehaviour target;
        internal string methodName;
        internal double at;
        internal float repeatRate;   // <= 0: once
        internal bool cancelled;
    }
}
