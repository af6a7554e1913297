// Stand-in for HOTween's Tweener: one tween of a target's fields or properties.
using System.Collections.Generic;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
    public class Tweener : ABSTweenComponent
    {
        readonly float dur;
        readonly bool isFrom;
        readonly List<PropertyTween> props = new List<PropertyTween>();
        readonly EaseType ease;
        readonly float overshootOrAmplitude, period;
        bool started;

        internal Tweener(object target, float duration, TweenParms parms, bool isFrom)
        {
            this.target = target;
            dur = duration;
            this.isFrom = isFrom;
            parms = parms ?? new TweenParms();
            ease = parms.ease; overshootOrAmplitude = parms.overshootOrAmplitude; period = parms.period;
            delay = parms.delay; loops = parms.loops; loopType = parms.loopType; updateType = parms.updateType;
            onComplete = parms.onComplete; onUpdate = parms.onUpdate;
            foreach (var (name, value, relative) in parms.props)
            {
                PropertyTween p = PropertyTween.Bind(target, name, value, relative);
                if (p != null) props.Add(p);
            }
            // A From tween jumps to its start values at once, as HOTween's does.
            if (isFrom) { Startup(); Render(0f); }
        }

        public object target { get; private set; }
        public override float duration { get { return dur; } }

        protected override void Startup()
        {
            if (started) return;
            started = true;
            foreach (PropertyTween p in props) p.Startup(isFrom);
        }

        protected override void Render(float time)
        {
            float k = EaseCurves.Evaluate(ease, time, dur, overshootOrAmplitude, period);
            foreach (PropertyTween p in props) p.Apply(k);
        }

        internal override bool Targets(object t) { return ReferenceEquals(target, t); }
        internal override bool IsTargetGone() { return target is UnityEngine.Object o && o == null; }
    }
}
