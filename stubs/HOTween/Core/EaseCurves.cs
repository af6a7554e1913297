// Stand-in for HOTween's ease equations (Robert Penner's curves for the EaseTypes the game names).
using System;

namespace Holoville.HOTween.Core
{
    internal static class EaseCurves
    {
        /// <summary>Eased progress (0 to 1, may overshoot) at time t of duration d. For the Back eases
        /// overshootOrAmplitude is the overshoot; for Elastic it is the amplitude, period is in seconds
        /// (0: 0.3 of the duration).</summary>
        public static float Evaluate(EaseType ease, float t, float d, float overshootOrAmplitude, float period)
        {
            if (d <= 0f) return 1f;
            double x = Math.Clamp(t / d, 0f, 1f), s = overshootOrAmplitude;
            switch (ease)
            {
                case EaseType.Linear: return (float)x;
                case EaseType.EaseOutQuad: return (float)(-x * (x - 2));
                case EaseType.EaseInOutQuad: return (float)(x < 0.5 ? 2 * x * x : -1 + (4 - 2 * x) * x);
                case EaseType.EaseOutCubic: return (float)(Math.Pow(x - 1, 3) + 1);
                case EaseType.EaseInOutQuart: return (float)(x < 0.5 ? 8 * Math.Pow(x, 4) : 1 - 8 * Math.Pow(x - 1, 4));
                case EaseType.EaseInExpo: return x == 0 ? 0f : (float)Math.Pow(2, 10 * (x - 1));
                case EaseType.EaseInBack: return (float)(x * x * ((s + 1) * x - s));
                case EaseType.EaseOutBack: { double u = x - 1; return (float)(u * u * ((s + 1) * u + s) + 1); }
                case EaseType.EaseInOutBack:
                {
                    double s2 = s * 1.525, u = x * 2;
                    if (u < 1) return (float)(0.5 * (u * u * ((s2 + 1) * u - s2)));
                    u -= 2;
                    return (float)(0.5 * (u * u * ((s2 + 1) * u + s2) + 2));
                }
                case EaseType.EaseOutElastic:
                {
                    if (x == 0 || x == 1) return (float)x;
                    double p = period == 0 ? d * 0.3 : period, a = s, shift;
                    if (a < 1) { a = 1; shift = p / 4; } else shift = p / (2 * Math.PI) * Math.Asin(1 / a);
                    return (float)(a * Math.Pow(2, -10 * x) * Math.Sin((x * d - shift) * (2 * Math.PI) / p) + 1);
                }
                case EaseType.EaseOutBounce:
                    if (x < 1 / 2.75) return (float)(7.5625 * x * x);
                    if (x < 2 / 2.75) { x -= 1.5 / 2.75; return (float)(7.5625 * x * x + 0.75); }
                    if (x < 2.5 / 2.75) { x -= 2.25 / 2.75; return (float)(7.5625 * x * x + 0.9375); }
                    x -= 2.625 / 2.75; return (float)(7.5625 * x * x + 0.984375);
                // Any other ease type runs linear in this stub, unlike HOTween, which has a curve
                // for each.
                default: return (float)x;
            }
        }
    }
}
