//
// 摘要:
//     平台的类型
public enum PlatformItemType
{
    /// <summary>
    /// YiDong is 0 and the default, and the other members follow in declaration order up to 3.
    /// </summary>
    YiDong,

    DianXin,

    LianTong,

    Youxijidi,
}
