using System;
using UnityEngine;

public class AchievementCheckManage : MonoSingletonBase<AchievementCheckManage>
{
    // Told the new count of claimed tasks; never null, so it is raised without a check.
    public static Action<int> AchievementChange = delegate { };

    public override void Init()
    {
        throw new NotImplementedException("part H");
    }

    public void CreateTotalAchievement(AchievementCheckType type)
    {
        throw new NotImplementedException("part H");
    }
}
