// Stand-in for the Unity engine's SkinnedMeshRenderer (no engine here).
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer { }
}
