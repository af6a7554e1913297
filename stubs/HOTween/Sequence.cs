// Stand-in for HOTween's Sequence: tweens played one after another, looped as a whole.
using System;
using System.Collections.Generic;

namespace Holoville.HOTween
{
    public class Sequence : ABSTweenComponent
    {
        readonly List<(float start, ABSTweenComponent item)> items = new List<(float, ABSTweenComponent)>();
        readonly HashSet<ABSTweenComponent> completed = new HashSet<ABSTweenComponent>();
        float dur;

        public Sequence() : this(null) { }

        /// <summary>A sequence starts paused: Play() starts it.</summary>
        public Sequence(SequenceParms parms)
        {
            if (parms != null) { loops = parms.loops; loopType = parms.loopType; }
            isPaused = true;
            HOTween.Add(this);
        }

        public override float duration { get { return dur; } }

        /// <summary>Adds a tween (taken out of HOTween's own list) after the ones already appended;
        /// returns the sequence's new length.</summary>
        public float Append(ABSTweenComponent twMember)
        {
            HOTween.Remove(twMember);
            items.Add((dur, twMember));
            dur += (float)twMember.fullDuration;
            return dur;
        }

        protected override void Startup() { }

        // Items are set in order, each only once reached, so the one playing has the last word.
        protected override void Render(float time)
        {
            foreach (var (start, item) in items)
            {
                if (time < start || item.killed || item.IsTargetGone()) continue;
                double local = Math.Min(time - start, item.fullDuration);
                item.GoTo(local);
                if (local >= item.fullDuration && completed.Add(item)) item.onComplete?.Invoke();
            }
        }

        internal override bool Targets(object target)
        {
            if (ReferenceEquals(this, target)) return true;
            foreach (var (_, item) in items) if (item.Targets(target)) return true;
            return false;
        }

        /// <summary>True when every appended tween's target was destroyed.</summary>
        internal override bool IsTargetGone()
        {
            if (items.Count == 0) return false;
            foreach (var (_, item) in items) if (!item.IsTargetGone()) return false;
            return true;
        }
    }
}
