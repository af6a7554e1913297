using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Keeps the achievement lists in the save: the daily list (made again each day) and the current
/// cumulative tier, and adds a finished run's figures to their progress.
/// </summary>
public class AchievementCheckManage : MonoSingletonBase<AchievementCheckManage>
{
    // Told the new count of claimed tasks; never null, so it is raised without a check.
    public static Action<int> AchievementChange = delegate { };

    void Awake()
    {
        // The menu's rows read the lists, so they are made as soon as the scene holds this.
        Init();
    }

    /// <summary>
    /// Makes today's daily list (all daily tasks, zero progress, none claimed) unless it was made
    /// today, and the first cumulative tier on a new save.
    /// </summary>
    public override void Init()
    {
        PlayerData data = SingletonBase<PlayerData>.Instance;
        string today = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        if (data.GetIsCreatemeiRiAchivement() == 0 || data.GetMeiRiAchieveDate() != today)
        {
            int[] ids = AchievementData.Instance.GetIdsByCheckType(AchievementCheckType.Meiri);
            int allFinishId = AchievementData.Instance.GetAllFinishId(AchievementCheckType.Meiri);
            data.SetMeiRiAchievementIds(ids);
            data.SetMeiRiState(new float[ids.Length]);
            data.SetMeiRiAlreadyGet(null);
            data.SetMeiRiAllFinishAwardType(AchievementData.Instance.GetAwardType(allFinishId));
            data.SetMeiRiAllFinishAwardNum(AchievementData.Instance.GetAwardNum(allFinishId));
            data.SetMeiRiAllFinishAwardState(0);
            data.SetMeiRiAllFinishAwardAlreadyGet(0);
            data.SetMeiRiAchieveDate(today);
            data.SetIsCreatemeiRiAchivement(true);
            data.SaveData();
        }
        if (data.GetCurTotalAchieveType() == 0)
        {
            // Meiri is the tier before the first cumulative one.
            CreateTotalAchievement(AchievementCheckType.Meiri);
        }
    }

    /// <summary>
    /// Replaces the cumulative list with the tier after <paramref name="type"/>: its tasks at zero,
    /// none claimed, and its all-finished award. The last tier has no next one.
    /// </summary>
    public void CreateTotalAchievement(AchievementCheckType type)
    {
        if (type >= AchievementCheckType.TotalDaRen)
        {
            return;
        }
        AchievementCheckType next = type + 1;
        int[] ids = AchievementData.Instance.GetIdsByCheckType(next);
        int allFinishId = AchievementData.Instance.GetAllFinishId(next);
        PlayerData data = SingletonBase<PlayerData>.Instance;
        data.SetCurTotalAchieveType((int)next);
        data.SetTotalAchievementIds(ids);
        data.SetCurTotalAchievementState(new float[ids.Length]);
        data.SetTotalAlreadyGet(null);
        data.SetCurTotalAllFinishState(0);
        data.SetCurTotalAllFinishAwardAlreayGet(0);
        data.SetTotalAllFinishAwardType(AchievementData.Instance.GetAwardType(allFinishId));
        data.SetTotalAllFinishAwardNum(AchievementData.Instance.GetAwardNum(allFinishId));
        data.SaveData();
    }

    /// <summary>
    /// Called once at a run's end (after GameData.isWin is settled): adds the run's score, coins,
    /// distance, kills and a won level to the daily and cumulative tasks that count them, and saves.
    /// </summary>
    public void AddRunFigures()
    {
        Init();
        PlayerData data = SingletonBase<PlayerData>.Instance;
        int[] ids = data.GetMeiRiAchievementIds();
        for (int i = 0; ids != null && i < ids.Length; i++)
        {
            data.SetMeiRiState(i, AddRunFigure(ids[i], data.GetMeiRiState(i)));
        }
        ids = data.GetTotalAchievementIds();
        for (int i = 0; ids != null && i < ids.Length; i++)
        {
            data.SetCurTotalAchievementState(i, AddRunFigure(ids[i], data.GetCurTotalAchievementState(i)));
        }
        data.SaveData();
    }

    // The task's new progress: single-run tasks keep the best run, the others add the run up.
    float AddRunFigure(int id, float progress)
    {
        GameData run = MonoSingletonBase<GameData>.Instance;
        switch ((AchievementType)AchievementData.Instance.GetAchievementType(id))
        {
            case AchievementType.Meiri_SingleboardScore:
            case AchievementType.Total_ScoreChallenge:
                return Mathf.Max(progress, (int)run.ScoreCount);
            case AchievementType.Meiri_TotalScore:
                return progress + (int)run.ScoreCount;
            case AchievementType.Meiri_SingleboardGetCoin:
                return Mathf.Max(progress, (int)run.CollectCoin);
            case AchievementType.Meiri_TotalGetCoin:
            case AchievementType.Total_GetCoin:
                return progress + (int)run.CollectCoin;
            case AchievementType.Meiri_SingleboardDistabce:
                return Mathf.Max(progress, (int)run.RunDistance);
            case AchievementType.Meiri_TotalDistance:
            case AchievementType.Total_RunDistabce:
                return progress + (int)run.RunDistance;
            case AchievementType.Meiri_TotalKillBigStrange:
            case AchievementType.Total_KillBigStrange:
                return progress + run.KillDinosaurCount;
            case AchievementType.Meiri_TotalKillLittleStrange:
            case AchievementType.Total_KillLittleStrang:
                return progress + run.KillLittleCount;
            case AchievementType.Total_KillBossStrange:
                return progress + run.KillAiLeiWangCount;
            case AchievementType.Meiri_FinishLevelCount:
            case AchievementType.Total_LevelChallenge:
                return progress + (run.isWin ? 1 : 0);
            default:
                return progress;
        }
    }
}
