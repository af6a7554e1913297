/// <summary>
/// Thirteen values run 0–12 by position: 0–4 before CToFStraight 5, forest 6–7, FToCStraight 8, and
/// outskirts 9–12. Inserting a member shifts the rest.
/// </summary>
public enum RoadType
{
    /// <summary>
    /// 城市直道
    /// </summary>
    CityStraight,

    /// <summary>
    /// 城市隧道
    /// </summary>
    CityTunnel,

    /// <summary>
    /// 十字道
    /// </summary>
    Cross,

    /// <summary>
    /// 低桥
    /// </summary>
    Bridge,

    /// <summary>
    /// 大型桥
    /// </summary>
    MBridge,

    /// <summary>
    /// 城市到森林的直道
    /// </summary>
    CToFStraight,

    /// <summary>
    /// 森林直道
    /// </summary>
    ForestStraight,

    /// <summary>
    /// 森林树直道
    /// </summary>
    ForestTrees,

    /// <summary>
    /// 森林到城市的直道
    /// </summary>
    FToCStraight,

    /// <summary>
    /// 郊区直道
    /// </summary>
    OutskirtsStraight,

    /// <summary>
    /// 郊区石头直道
    /// </summary>
    OutskritStones,

    /// <summary>
    /// 郊区传送石道
    /// </summary>
    OutskritPortraitStone,

    /// <summary>
    /// 郊区桥
    /// </summary>
    OutskritBridge,
}
