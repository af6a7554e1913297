public enum PlayerRoadState
{
    /// <summary>
    /// Null is 0, so a fresh field reads as Null until it is set.
    /// </summary>
    Null,

    /// <summary>
    /// 直道
    /// </summary>
    StraightRoad,

    /// <summary>
    /// 隧道
    /// </summary>
    TunnelRoad,

    /// <summary>
    /// 十字道
    /// </summary>
    CrossRoad,

    /// <summary>
    /// 低桥
    /// </summary>
    LowBridge
}
