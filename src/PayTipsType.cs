/// <summary>
/// Values are explicit 1–8, with no 0 member. ProtectShield here is 8, which is unrelated to
/// ItemType.ProtectShield (4).
/// </summary>
public enum PayTipsType
{
    /// <summary>
    /// 首次购买礼包
    /// </summary>
    FirstPayGift = 1,

    /// <summary>
    /// 体力礼包
    /// </summary>
    PowerGift = 2,

    /// <summary>
    /// 光子矿灾变礼包
    /// </summary>
    GuangZhiKuiZengForFree = 3,

    /// <summary>
    /// 商店购买
    /// </summary>
    Shop = 4,

    /// <summary>
    /// 傲天家装系统
    /// </summary>
    AoTeFamily = 5,

    /// <summary>
    /// 购买一键满级0礼包
    /// </summary>
    OneKeyFullLevel = 6,

    /// <summary>
    /// 开启1822重生
    /// </summary>
    Reborn = 7,

    /// <summary>
    /// 护盾商店购买
    /// </summary>
    ProtectShield = 8,
}
