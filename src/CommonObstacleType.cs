/// <summary>
/// Each Forest member is its City counterpart plus 4: CitySides is 2 and ForestSides is 6.
/// </summary>
public enum CommonObstacleType
{
    /// <summary>
    /// 城市上面和旁边的
    /// </summary>
    CityUp,

    /// <summary>
    /// 城市下边
    /// </summary>
    CityDown,

    /// <summary>
    /// 城市两则的
    /// </summary>
    CitySides,

    /// <summary>
    /// 城市上下两方
    /// </summary>
    CityUpAndDown,

    ForestUp,

    ForestDown,

    ForestSides,

    /// <summary>
    /// 森林上下的
    /// </summary>
    ForestUpAndDown,
}
