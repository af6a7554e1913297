/// <summary>
/// Fourteen values run 0–13 by position. Stone is 0 and the default, and Slabstone is 13. Inserting
/// a member shifts every later number.
/// </summary>
public enum StoneStyle
{
    /// <summary>
    /// 普通传送门
    /// </summary>
    Stone,

    StaticStone,

    /// <summary>
    /// 右竖着石头（长条）
    /// </summary>
    RightPortraitStone,

    /// <summary>
    /// 左竖着石头（长条）
    /// </summary>
    LeftPortraitStone,

    /// <summary>
    /// 小石头（长条）
    /// </summary>
    LittleStone,

    /// <summary>
    /// 中石头（块）
    /// </summary>
    MidStone,

    /// <summary>
    /// 大石头（块）
    /// </summary>
    BigStone,

    /// <summary>
    /// 十字交叉石头
    /// </summary>
    CrossStone,

    /// <summary>
    /// 右平板移动石头（翼疾板块）
    /// </summary>
    RightStoneYiJi,

    /// <summary>
    /// 左平板移动石头（翼疾板块）
    /// </summary>
    LeftStoneYiJi,

    /// <summary>
    /// 右平板不移动石头（翼疾板块）
    /// </summary>
    RightStaticYiJi,

    /// <summary>
    /// 左平板不移动石头（翼疾板块）
    /// </summary>
    LeftStaticYiJi,

    /// <summary>
    /// 石头球
    /// </summary>
    RollingStone,

    /// <summary>
    /// 石板
    /// </summary>
    Slabstone,
}
