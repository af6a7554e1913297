// Stand-in for HOTween's LoopType.
namespace Holoville.HOTween
{
    public enum LoopType
    {
        /// <summary>Each loop starts again from the start values.</summary>
        Restart,
        /// <summary>Every second loop plays backwards.</summary>
        Yoyo
    }
}
