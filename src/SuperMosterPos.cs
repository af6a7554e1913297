/// <summary>
/// RoadLeft is 0 and the default.
/// </summary>
public enum SuperMosterPos
{
    /// <summary>
    /// 大怪物出现在左半边
    /// </summary>
    RoadLeft,

    /// <summary>
    /// 大怪物出现在右半边
    /// </summary>
    RoadRight,
}
