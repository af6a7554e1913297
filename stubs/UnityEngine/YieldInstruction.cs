// Stand-in for the Unity engine's YieldInstruction (no engine here).
namespace UnityEngine
{
    public class YieldInstruction { }
}
