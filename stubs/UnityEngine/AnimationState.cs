// Stand-in for the Unity engine's AnimationState: one clip's playing state; every clip lasts 1 second here.
namespace UnityEngine
{
    public sealed class AnimationState
    {
        internal bool playing;

        public string name { get; internal set; }
        public float length => 1f;
        public float speed { get; set; } = 1f;
        public float weight { get; set; } = 1f;
        public WrapMode wrapMode { get; set; } = WrapMode.Default;

        /// <summary>Advances with Time while the clip plays; stops at 1 (and the clip stops) unless the clip
        /// loops (Loop/PingPong keep counting, ClampForever holds at 1 and keeps playing).</summary>
        public float normalizedTime { get; set; }

        internal AnimationState Copy() => new AnimationState
        {
            name = name, speed = speed, weight = weight, wrapMode = wrapMode, normalizedTime = normalizedTime, playing = playing,
        };
    }
}
