// Stand-in for the Unity engine's MeshRenderer (no engine here).
namespace UnityEngine
{
    public class MeshRenderer : Renderer { }
}
