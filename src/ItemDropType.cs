/// <summary>
/// Values are explicit 1–12, with no 0. Only Coin shares its number with ItemType. Magnet is 7 here
/// but 3 in ItemType, so convert by name, not by cast.
/// </summary>
public enum ItemDropType
{
    /// <summary>
    /// 金币
    /// </summary>
    Coin = 1,
    /// <summary>
    /// 钻石
    /// </summary>
    Jewel = 2,
    /// <summary>
    /// 护盾
    /// </summary>
    ProtectShield = 3,
    /// <summary>
    /// 飞机
    /// </summary>
    Aircraft = 4,
    MultipleCoin = 5,
    /// <summary>
    /// 必杀
    /// </summary>
    MustKill = 6,
    /// <summary>
    /// 磁铁
    /// </summary>
    Magnet = 7,
    /// <summary>
    /// 火器箱
    /// </summary>
    HuoQiXi = 8,
    /// <summary>
    /// 地器箱
    /// </summary>
    DiQiXi = 9,
    /// <summary>
    /// 金器箱
    /// </summary>
    JinQiXi = 10,
    /// <summary>
    /// 风器箱
    /// </summary>
    FengQiXi = 11,
    /// <summary>
    /// 光器箱
    /// </summary>
    GuangQiXi = 12,
}
