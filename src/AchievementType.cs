/// <summary>
/// Numbers are explicit and none is 0. Meiri_ entries are 1–10 and Total_ entries 11–22, while 23
/// and 24 record finishing all daily tasks or all tasks. Reordering members leaves their numbers
/// unchanged. A new entry needs an unused number such as 25, because a reused number makes two
/// members compare equal.
/// </summary>
public enum AchievementType
{
    /// <summary>
    /// 单场最高分数
    /// </summary>
    Meiri_SingleboardScore = 1,
    /// <summary>
    /// 累计分数
    /// </summary>
    Meiri_TotalScore = 2,
    /// <summary>
    /// 单场吃金币数量
    /// </summary>
    Meiri_SingleboardGetCoin = 3,
    /// <summary>
    /// 累计吃金币总数量
    /// </summary>
    Meiri_TotalGetCoin = 4,
    /// <summary>
    /// 单场跑动最大距离
    /// </summary>
    Meiri_SingleboardDistabce = 5,
    /// <summary>
    /// 累计跑动距离
    /// </summary>
    Meiri_TotalDistance = 6,
    /// <summary>
    /// 累计击杀大怪
    /// </summary>
    Meiri_TotalKillBigStrange = 7,
    /// <summary>
    /// 累计击杀小怪
    /// </summary>
    Meiri_TotalKillLittleStrange = 8,
    /// <summary>
    /// 累计使用道具次数
    /// </summary>
    Meiri_TotalUsePropCount = 9,
    /// <summary>
    /// 考过试几关
    /// </summary>
    Meiri_FinishLevelCount = 10,
    /// <summary>
    /// 挑战成绩
    /// </summary>
    Total_ScoreChallenge = 11,
    /// <summary>
    /// 累计吃金币
    /// </summary>
    Total_GetCoin = 12,
    /// <summary>
    /// 累计跑动距离
    /// </summary>
    Total_RunDistabce = 13,
    /// <summary>
    /// 挑战关卡
    /// </summary>
    Total_LevelChallenge = 14,
    /// <summary>
    /// 累计击杀小怪
    /// </summary>
    Total_KillLittleStrang = 15,
    /// <summary>
    /// 累计击杀大怪
    /// </summary>
    Total_KillBigStrange = 16,
    /// <summary>
    /// 累计击杀BOSS
    /// </summary>
    Total_KillBossStrange = 17,
    /// <summary>
    /// 必杀累计次数
    /// </summary>
    Total_MustKillUpdate = 18,
    /// <summary>
    /// 徽章兑换
    /// </summary>
    Total_PropExchange = 19,
    /// <summary>
    /// 幸运转盘
    /// </summary>
    Total_LuckyTurntable = 20,
    /// <summary>
    /// 购买敖汉
    /// </summary>
    Total_BuyRole = 21,
    /// <summary>
    /// 获取宝石
    /// </summary>
    Total_GetJewel = 22,

    /// <summary>
    /// 每日任务全部完成
    /// </summary>
    MeiRi_FinishAllAchievement = 23,

    /// <summary>
    /// 全部任务完成
    /// </summary>
    Total_FinishAllAchievement = 24,
}
