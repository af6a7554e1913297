// Stand-in for the Unity engine's ParticleSystem: no particles, only whether it plays (no engine here).
namespace UnityEngine
{
    [RequireComponent(typeof(ParticleSystemRenderer))]
    public class ParticleSystem : Component
    {
        bool playing, paused;

        /// <summary>Not started by itself here (Unity would play on awake); it plays from Play() until Stop().</summary>
        public bool playOnAwake { get; set; }
        public bool loop { get; set; } = true;
        public float duration { get; set; } = 5f;
        public bool isPlaying => playing && !paused;
        public bool isPaused => paused;
        public bool isStopped => !playing;
        public int particleCount => 0;

        /// <summary>Child particle systems follow, as in Unity.</summary>
        public void Play() => Play(true);
        public void Play(bool withChildren) => ForAll(withChildren, p => { p.playing = true; p.paused = false; });
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) => ForAll(withChildren, p => { p.playing = false; p.paused = false; });
        public void Pause() => Pause(true);
        public void Pause(bool withChildren) => ForAll(withChildren, p => { if (p.playing) p.paused = true; });
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public bool IsAlive() => playing;

        void ForAll(bool withChildren, System.Action<ParticleSystem> action)
        {
            if (!withChildren) { action(this); return; }
            foreach (ParticleSystem p in gameObject.GetComponentsInChildren<ParticleSystem>(true)) action(p);
        }
    }
}
