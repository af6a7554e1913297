/// <summary>
/// Null is 0. Coin here is 2, not the 1 that ItemType.Coin has.
/// </summary>
public enum ShopItemType
{
    /// <summary>
    /// 无
    /// </summary>
    Null,

    /// <summary>
    /// 双倍金币
    /// </summary>
    DoubleCoin,

    Coin,

    Jewel,

    Power,
}
