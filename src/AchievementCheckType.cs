/// <summary>
/// Members are numbered 1 to 6 explicitly, so the default zero value matches none of them.
/// </summary>
public enum AchievementCheckType
{
    Meiri = 1,
    TotalXinShou = 2,
    TotalJinJie = 3,
    TotalGaoShou = 4,
    TotalTiaoZhan = 5,
    TotalDaRen = 6,
}
