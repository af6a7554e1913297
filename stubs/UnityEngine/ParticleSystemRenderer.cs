// Stand-in for the Unity engine's ParticleSystemRenderer (no engine here).
namespace UnityEngine
{
    public class ParticleSystemRenderer : Renderer { }
}
