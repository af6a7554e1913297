/// <summary>
/// These Chinese-named members share the values 1 to 6 with AchievementCheckType.
/// </summary>
public enum AchievementNames
{
    每日任务 = 1,
    新手任务 = 2,
    进阶任务 = 3,
    高手任务 = 4,
    挑战任务 = 5,
    达人任务 = 6,
}
