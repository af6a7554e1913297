/// <summary>
/// 类型标示
/// </summary>
public enum ItemType
{
    /// <summary>
    /// 无
    /// </summary>
    Null,
    /// <summary>
    /// 金币
    /// </summary>
    Coin,

    /// <summary>
    /// 金币倍数
    /// </summary>
    MultiplyCoin,

    /// <summary>
    /// 磁铁
    /// </summary>
    Magnet,

    /// <summary>
    /// 护盾
    /// </summary>
    ProtectShield,

    /// <summary>
    /// 必杀
    /// </summary>
    MustKill,

    /// <summary>
    /// 加速
    /// </summary>
    SpeedUp,

    /// <summary>
    /// 飞机
    /// </summary>
    TakeOff,

    /// <summary>
    /// 飞机
    /// </summary>
    Aircraft,

    /// <summary>
    /// 公用障碍物
    /// </summary>
    CommonObstacle,

    /// <summary>
    /// 滚动的障碍物
    /// </summary>
    RollObstacle,

    /// <summary>
    /// 跳跃障碍物
    /// </summary>
    JumpObstacle,

    /// <summary>
    /// 移动的障碍物
    /// </summary>
    MovingObstacle,

    /// <summary>
    /// 小附加障碍物
    /// </summary>
    LittleObstacle,

    /// <summary>
    /// 卡车
    /// </summary>
    TruckObstacle,

    /// <summary>
    /// 广告牌
    /// </summary>
    BillboardObstacle,

    /// <summary>
    /// 广告牌
    /// </summary>
    BillboardObstacle02,

    /// <summary>
    /// 车辆
    /// </summary>
    CarObstacle,

    /// <summary>
    /// 带爬梯的双层巴士
    /// </summary>
    LadderBusObstacle,

    /// <summary>
    /// 不带爬梯的双层巴士
    /// </summary>
    NoLadderBusObstacle,

    /// <summary>
    /// 恐龙
    /// </summary>
    DinosaurObstacle,

    /// <summary>
    /// 收费站
    /// </summary>
    TollStation,

    /// <summary>
    /// 坍塌的小楼房
    /// </summary>
    CollapsegBuildin,

    /// <summary>
    /// 滚和跳
    /// </summary>
    RollAndJump,

    /// <summary>
    /// 超级怪物
    /// </summary>
    SuperMonster,


    /// <summary>
    /// 可以移动的汽车
    /// </summary>
    MovingCar,

    /// <summary>
    /// 可以移动的巴士
    /// </summary>
    MovingBus,

    /// <summary>
    /// 红包
    /// </summary>
    HongBao,

    /// <summary>
    /// 元宝
    /// </summary>
    YuanBao,

    /// <summary>
    /// 橙子
    /// </summary>
    ChengZi,

    /// <summary>
    /// 芒果
    /// </summary>
    MangGuo,

    /// <summary>
    /// 彩色星
    /// </summary>
    CaiSeXing,

    /// <summary>
    /// 能量豆
    /// </summary>
    NengLiangDou,

    /// <summary>
    /// 傲天戒指
    /// </summary>
    AoteJieZi,

    /// <summary>
    /// 傲天王冠
    /// </summary>
    AoteWangGuan,

    /// <summary>
    /// 傲天眼镜
    /// </summary>
    AoteYanJing,

    /// <summary>
    /// 傲天徽章
    /// </summary>
    AoteHuiZhang,

    /// <summary>
    /// 超人戒指
    /// </summary>
    ChaoRenJieZhi,

    /// <summary>
    /// 赛文戒指
    /// </summary>
    SaiWenJieZhi,

    /// <summary>
    /// 新手光子矿灾变礼包
    /// </summary>
    NewGuangZhiKuiZengGift,

    /// <summary>
    /// 新手护盾礼包
    /// </summary>
    NewHuDunGift,

    /// <summary>
    /// 石头
    /// </summary>
    Stone,

    /// <summary>
    /// 竖着的石头
    /// </summary>
    PortraitStone,

    /// <summary>
    /// 金币奖励事件
    /// </summary>
    AwardEvent,

    /// <summary>
    /// 高难度事件
    /// </summary>
    HighDifficultEvent,

    /// <summary>
    /// 怪物事件
    /// </summary>
    StrangeEvent,

    /// <summary>
    /// BOSS事件
    /// </summary>
    BossEvent,

    /// <summary>
    /// 树状怪
    /// </summary>
    WoodleStrange,

    /// <summary>
    /// 敖雷王
    /// </summary>
    Aileiwang,

    /// <summary>
    /// 滚动的石头
    /// </summary>
    RollStone,

    /// <summary>
    /// 操堆类型一（整体移动）
    /// </summary>
    CaoDui,

    /// <summary>
    /// 操堆类型一（有收梯子）
    /// </summary>
    LadderCaoDui,

    /// <summary>
    /// Members have no explicit numbers, so each is its position counting Null as 0. This one is
    /// 52, SpeciaEventLeave is 53 and MustKill is 5. Inserting a member anywhere above shifts every
    /// later number. TakeOff (7) and Aircraft (8) share one doc comment but are separate values.
    /// </summary>
    SpeciaEventIsLong,

    SpeciaEventLeave
}
