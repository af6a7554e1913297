// Stand-in for HOTween's ABSTweenComponent: timing shared by Tweener and Sequence (delay, loops, callbacks).
using System;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
    public abstract class ABSTweenComponent
    {
        internal int loops = 1;
        internal LoopType loopType;
        internal UpdateType updateType;
        internal float delay;
        internal TweenDelegate.TweenCallback onComplete, onUpdate;
        internal double elapsed;   // seconds played, delay included
        internal bool killed;

        public bool isPaused { get; protected set; }
        public bool isComplete { get; private set; }

        /// <summary>Length of one loop, in seconds.</summary>
        public abstract float duration { get; }

        /// <summary>Delay plus all loops (infinite when looping for ever).</summary>
        public double fullDuration { get { return loops < 0 ? double.PositiveInfinity : delay + (double)duration * loops; } }

        public void Play() { isPaused = false; }

        /// <summary>Advances by dt seconds; true once complete or killed.</summary>
        internal bool Step(float dt)
        {
            if (killed || isComplete) return true;
            if (isPaused) return false;
            elapsed += dt;
            GoTo(elapsed);
            if (elapsed >= delay) onUpdate?.Invoke();
            if (elapsed < fullDuration) return false;
            isComplete = true;
            onComplete?.Invoke();
            return true;
        }

        /// <summary>Sets the target to its state at the given time (delay included).</summary>
        internal void GoTo(double time)
        {
            double t = time - delay;
            if (t < 0) return;
            Startup();
            float d = duration;
            if (d <= 0) { Render(0f); return; }
            long loop;
            double inLoop;
            if (loops >= 0 && t >= (double)d * loops) { loop = loops - 1; inLoop = d; }
            else { loop = (long)Math.Floor(t / d); inLoop = t - loop * (double)d; }
            bool backwards = loopType == LoopType.Yoyo && loop % 2 == 1;
            Render((float)(backwards ? d - inLoop : inLoop));
        }

        /// <summary>Reads the start values, once, when the tween first plays.</summary>
        protected abstract void Startup();
        /// <summary>Sets the state at a time within one loop (0 to duration).</summary>
        protected abstract void Render(float time);
        internal abstract bool Targets(object target);
        /// <summary>True when the tweened Unity object was destroyed.</summary>
        internal abstract bool IsTargetGone();
    }
}
