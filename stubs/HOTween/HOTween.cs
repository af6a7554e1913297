// Stand-in for the HOTween tween engine: runs its tweens once a frame through the engine stand-in's frame hook.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using UnityEngine;

namespace Holoville.HOTween
{
    public static class HOTween
    {
        static readonly List<ABSTweenComponent> tweens = new List<ABSTweenComponent>();
        static bool hooked;

        /// <summary>Tweens the target's named fields or properties from their values when it starts
        /// (after any delay) to the given ones.</summary>
        public static Tweener To(object target, float duration, TweenParms parms)
        {
            return Add(new Tweener(target, duration, parms, false));
        }

        /// <summary>Sets the target to the given values at once and tweens back to the current ones.</summary>
        public static Tweener From(object target, float duration, TweenParms parms)
        {
            return Add(new Tweener(target, duration, parms, true));
        }

        /// <summary>A From tween with an elastic ease: it wobbles from the given values back to the current ones.</summary>
        public static Tweener Shake(object target, float duration, TweenParms parms, float amplitude, float period)
        {
            return From(target, duration, parms.Ease(EaseType.EaseOutElastic, amplitude, period));
        }

        /// <summary>Stops the target's tweens (a sequence given or holding one stops too); returns how many.</summary>
        public static int Kill(object target)
        {
            int n = 0;
            foreach (ABSTweenComponent t in tweens)
                if (!t.killed && t.Targets(target)) { t.killed = true; n++; }
            tweens.RemoveAll(t => t.killed);
            return n;
        }

        /// <summary>True while a tween of the target (or the given sequence) is playing, delay included.</summary>
        public static bool IsTweening(object target)
        {
            foreach (ABSTweenComponent t in tweens)
                if (!t.killed && !t.isComplete && !t.isPaused && !t.IsTargetGone() && t.Targets(target)) return true;
            return false;
        }

        internal static T Add<T>(T tween) where T : ABSTweenComponent
        {
            if (!hooked) { hooked = true; Engine.AddFrameHook(Update); }
            tweens.Add(tween);
            return tween;
        }

        internal static void Remove(ABSTweenComponent tween) { tweens.Remove(tween); }

        // One step of every tween; callbacks may add or kill tweens meanwhile. A tween that throws is
        // dropped and the others still run; the first error is then thrown on to the engine, which logs it.
        static void Update()
        {
            Exception error = null;
            foreach (ABSTweenComponent t in tweens.ToArray())
            {
                if (t.killed) continue;
                if (t.IsTargetGone()) { t.killed = true; continue; }
                try { t.Step(t.updateType == UpdateType.TimeScaleIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime); }
                catch (Exception e) { t.killed = true; error = error ?? e; }
            }
            tweens.RemoveAll(t => t.killed || t.isComplete);
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }
    }
}
