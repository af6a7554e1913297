// Stand-in for HOTween's UpdateType.
namespace Holoville.HOTween
{
    public enum UpdateType
    {
        /// <summary>Advances by the scaled frame time.</summary>
        Update,
        /// <summary>Advances by real time, so it runs while Time.timeScale is 0.</summary>
        TimeScaleIndependentUpdate
    }
}
