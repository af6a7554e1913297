// Stand-in for HOTween's TweenDelegate (callback types).
namespace Holoville.HOTween.Core
{
    public static class TweenDelegate
    {
        public delegate void TweenCallback();
    }
}
