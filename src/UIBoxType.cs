/// <summary>
/// Twenty-seven values run by position, from MainInterface at 0, which is also the default, through
/// DoubleCoinBox at 26. Adding new boxes at the end keeps existing numbers, while inserting one
/// shifts all later boxes.
/// </summary>
public enum UIBoxType
{
    /// <summary>
    /// 主页
    /// </summary>
    MainInterface,

    /// <summary>
    /// 设置
    /// </summary>
    SettingBox,

    /// <summary>
    /// 仿真
    /// </summary>
    ModelBox,

    /// <summary>
    /// 商店
    /// </summary>
    ShopBox,

    /// <summary>
    /// 退出游戏
    /// </summary>
    QuitGameBox,

    /// <summary>
    /// 活动中心
    /// </summary>
    ActivityCenterBox,

    /// <summary>
    /// 转盘
    /// </summary>
    TurnplateBox,

    /// <summary>
    /// 兑换码界面
    /// </summary>
    KeyConversionBox,

    /// <summary>
    /// 兑换中心界面
    /// </summary>
    ConversionCenterBox,

    /// <summary>
    /// 系统奖励界面
    /// </summary>
    SystemAwardBox,

    /// <summary>
    /// 副本界面
    /// </summary>
    DuplicateBox,

    /// <summary>
    /// 领取礼包界面
    /// </summary>
    AccessGiftBagBox,

    /// <summary>
    /// 领取体力界面
    /// </summary>
    StrngthBox,

    /// <summary>
    /// 领取元宝界面
    /// </summary>
    GiftBox,

    /// <summary>
    /// 超值大礼包
    /// </summary>
    SupperGiftBagBox,

    /// <summary>
    /// 首次成功购买界面
    /// </summary>
    FirstBuyBox,

    /// <summary>
    /// 关卡详细信息界面
    /// </summary>
    LevelInfoBox,

    /// <summary>
    /// 关于我们界面
    /// </summary>
    AboutUsBox,

    /// <summary>
    /// 帮助界面
    /// </summary>
    HelpBox,

    /// <summary>
    /// 敖天家装界面
    /// </summary>
    AoteJiazhuBox,

    /// <summary>
    /// 敖天人物界面
    /// </summary>
    AotemanZaohuan,

    /// <summary>
    /// 新幸运转盘界面
    /// </summary>
    NewTurnplateBox,

    /// <summary>
    /// 无尽模式解锁界面
    /// </summary>
    LockWuJinBox,

    /// <summary>
    /// 一键满级零礼包
    /// </summary>
    OneKeyFullLevelBox,

    /// <summary>
    /// 视频成就界面
    /// </summary>
    AchievementBox,

    /// <summary>
    /// 活动公告界面
    /// </summary>
    ActivityNoticeBox,

    /// <summary>
    /// 双倍金币界面
    /// </summary>
    DoubleCoinBox,
}
