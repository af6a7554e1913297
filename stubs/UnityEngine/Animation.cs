// Stand-in for the Unity engine's (legacy) Animation: clips are named states whose normalizedTime advances while they play (no engine here).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        const string DefaultClip = "Default";
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public WrapMode wrapMode { get; set; } = WrapMode.Default;
        public bool playAutomatically { get; set; } = true;

        /// <summary>The state of that clip (made on first use: any clip name exists here, 1 second long).</summary>
        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
                return s;
            }
        }

        public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.playing) return true; return false; } }

        public bool Play() => Play(DefaultClip);

        /// <summary>Plays the clip and stops (rewinds) the others; a clip already playing goes on where it is,
        /// a finished one starts again from 0.</summary>
        public bool Play(string animation)
        {
            AnimationState target = this[animation];
            foreach (AnimationState s in states.Values)
                if (s != target) { s.playing = false; s.normalizedTime = 0f; }
            if (!target.playing)
            {
                if (target.normalizedTime >= 1f) target.normalizedTime = 0f;
                target.playing = true;
            }
            return true;
        }

        /// <summary>Stops and rewinds every clip.</summary>
        public void Stop()
        {
            foreach (AnimationState s in states.Values) { s.playing = false; s.normalizedTime = 0f; }
        }

        // Engine.Frame, while the object is active and this enabled.
        internal void Advance(float deltaTime)
        {
            foreach (AnimationState s in states.Values)
            {
                if (!s.playing) continue;
                s.normalizedTime += deltaTime * s.speed / s.length;
                WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
                if (s.normalizedTime < 1f || mode == WrapMode.Loop || mode == WrapMode.PingPong) continue;
                s.normalizedTime = 1f;
                if (mode != WrapMode.ClampForever) s.playing = false;
            }
        }

        internal override void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
            var a = (Animation)source;
            enabledState = a.enabledState;
            wrapMode = a.wrapMode;
            playAutomatically = a.playAutomatically;
            states = new Dictionary<string, AnimationState>();
            foreach (var pair in a.states) states[pair.Key] = pair.Value.Copy();
        }
    }
}
