/// <summary>
/// Line is 0 and the default, and LeftTurn is 4.
/// </summary>
public enum coinStyle
{
    /// <summary>
    /// 直线型的金币
    /// </summary>
    Line,

    /// <summary>
    /// 小曲度的金币
    /// </summary>
    SmallCuvre,

    /// <summary>
    /// 大曲度的金币
    /// </summary>
    LargeCuvre,

    /// <summary>
    /// 右转弯的金币
    /// </summary>
    RightTurn,

    /// <summary>
    /// 左转弯的金币
    /// </summary>
    LeftTurn,
}
