using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Achievement rows. Ids are tier*100 + n: the tier is an AchievementCheckType (1 = daily,
/// 2..6 = the cumulative tiers), n = 1.. for the tasks, and n = 0 is the tier's "all finished"
/// row whose award is given once every task of the tier is claimed.
/// </summary>
public class AchievementData : IData
{
    private static AchievementData instance;
    private AchievementData()
    {
        InitData("Data/AchievementData");
    }

    #region Properties
    public static AchievementData Instance{
        get{
            if (instance == null)
                {
                    instance = new AchievementData();
                }
                return instance;
        }
    }
    #endregion

    /// <summary>
    /// Award item types (PlayerData.ItemType numbers), parallel to GetAwardNum.
    /// </summary>
    public int[] GetAwardType(int id)
    {
        return Utils.ConvertTool.StringToAnyTypeArray<int>(GetProperty("AwardType", id), '|');
    }

    public int[] GetAwardNum(int id)
    {
        return Utils.ConvertTool.StringToAnyTypeArray<int>(GetProperty("AwardNum", id), '|');
    }

    public string GetTitleName(int id)
    {
        return GetProperty("TitleName", id);
    }

    public string GetDescription(int id)
    {
        return GetProperty("Description", id);
    }

    /// <summary>
    /// The row's tier, an AchievementCheckType number (1 = Meiri, the daily list).
    /// </summary>
    public int GetCheckType(int id)
    {
        return int.Parse(GetProperty("CheckType", id));
    }

    /// <summary>
    /// What the row counts, an AchievementType number (e.g. 4 = Meiri_TotalGetCoin,
    /// 23/24 = the all-finished rows).
    /// </summary>
    public int GetAchievementType(int id)
    {
        return int.Parse(GetProperty("AchievementType", id));
    }

    public int GetTargetNum(int id)
    {
        return int.Parse(GetProperty("TargetNum", id));
    }

    /// <summary>
    /// The task ids of a tier in ascending order, without its "all finished" row.
    /// </summary>
    public int[] GetIdsByCheckType(AchievementCheckType checkType)
    {
        List<int> result = new List<int>();
        int[] ids = GetIds();
        for (int i = 0; i < ids.Length; i++)
        {
            if (ids[i] != GetAllFinishId(checkType) && GetCheckType(ids[i]) == (int)checkType)
            {
                result.Add(ids[i]);
            }
        }
        return result.ToArray();
    }

    /// <summary>
    /// The tier's "all finished" row (its awards go to the MeiRi/Total AllFinishAward keys).
    /// </summary>
    public int GetAllFinishId(AchievementCheckType checkType)
    {
        return (int)checkType * 100;
    }
}
