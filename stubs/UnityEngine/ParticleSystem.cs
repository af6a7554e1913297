// Stand-in for the Unity engine's ParticleSystem: no particles, only whether it plays (no engine here).
namespace UnityEngine
{
    [RequireComponent(typeof(ParticleSystemRenderer))]
    public class ParticleSystem : Component
    {
        bool playing, paused;
        public bool isPlaying => playing && !paused;

        /// <summary>Child particle systems follow, as in Unity.</summary>
        public void Play() => Play(true);
        public void Play(bool withChildren) => ForAll(withChildren, p => { p.playing = true; p.paused = false; });
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) => ForAll(withChildren, p => { p.playing = false; p.paused = false; });

        void ForAll(bool withChildren, System.Action<ParticleSystem> action)
        {
            if (!withChildren) { action(this); return; }
            foreach (ParticleSystem p in gameObject.GetComponentsInChildren<ParticleSystem>(true)) action(p);
        }
    }
}
