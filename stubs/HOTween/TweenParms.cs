// Stand-in for HOTween's TweenParms (fluent settings of one tween).
using System.Collections.Generic;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
    public class TweenParms
    {
        internal readonly List<(string name, object value, bool relative)> props = new List<(string, object, bool)>();
        internal EaseType ease = EaseType.EaseOutQuad; // HOTween's default ease
        internal float overshootOrAmplitude = 1.70158f, period;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType;
        internal UpdateType updateType;
        internal TweenDelegate.TweenCallback onComplete, onUpdate;

        /// <summary>Tweens the field or property <paramref name="propName"/> to <paramref name="endValue"/>
        /// (or by it, when relative).</summary>
        public TweenParms Prop(string propName, object endValue) { return Prop(propName, endValue, false); }
        public TweenParms Prop(string propName, object endValue, bool isRelative) { props.Add((propName, endValue, isRelative)); return this; }

        public TweenParms Ease(EaseType easeType) { ease = easeType; return this; }
        /// <summary>The amount is the overshoot of the Back eases and the amplitude of the Elastic ones.</summary>
        public TweenParms Ease(EaseType easeType, float overshootOrAmplitude) { ease = easeType; this.overshootOrAmplitude = overshootOrAmplitude; return this; }
        public TweenParms Ease(EaseType easeType, float amplitude, float period) { ease = easeType; overshootOrAmplitude = amplitude; this.period = period; return this; }

        public TweenParms Delay(float seconds) { delay = seconds; return this; }
        /// <summary>-1 loops for ever.</summary>
        public TweenParms Loops(int count) { loops = count; return this; }
        public TweenParms Loops(int count, LoopType type) { loops = count; loopType = type; return this; }
        public TweenParms UpdateType(UpdateType type) { updateType = type; return this; }
        public TweenParms OnComplete(TweenDelegate.TweenCallback callback) { onComplete = callback; return this; }
        public TweenParms OnUpdate(TweenDelegate.TweenCallback callback) { onUpdate = callback; return this; }
    }
}
