// Stand-in for HOTween's EaseType (the ease curves the game names).
namespace Holoville.HOTween
{
    public enum EaseType
    {
        Linear,
        EaseOutQuad,
        EaseInOutQuad,
        EaseOutCubic,
        EaseInOutQuart,
        EaseInExpo,
        EaseInBack,
        EaseOutBack,
        EaseInOutBack,
        EaseOutElastic,
        EaseOutBounce
    }
}
