/// <summary>
/// Power is pinned at 0, and Score and Golden follow as 1 and 2.
/// </summary>
public enum TipType
{
    /// <summary>
    /// 体力气泡
    /// </summary>
    Power = 0,

    /// <summary>
    /// 积分气泡
    /// </summary>
    Score,

    /// <summary>
    /// 金币气泡
    /// </summary>
    Golden
}
