/*
 * Reads per-level settings by level id through GetProperty and turns them into ints, floats,
 * bools, arrays or delimited display strings. Some methods join level data with other tables:
 * target strings pull mission text from MissionData, and drop and star-award strings resolve award
 * ids through AwardData. Data is loaded once, when the lazily created singleton is first used.
 * Numeric fields go through int.Parse or float.Parse, so a missing or non-numeric value throws
 * instead of falling back to a default.
 */
using UnityEngine;

public class LevelData : IData
{
    private static LevelData instance;
    private LevelData()
    {
        InitData("Data/LevelData");
    }

    #region Properties
    /// <summary>
    /// Created on first access, which loads "Data/LevelData"; the same instance is reused
    /// afterwards.
    /// </summary>
    public static LevelData Instance{
        get{
            if (instance == null)
                {
                    instance = new LevelData();
                }
                return instance;
        }
    }
    #endregion    
    
    public int GetMissionId(int Id)
    {
        return int.Parse(GetProperty("Mission", Id));
    }
    
    public int GetExpendPower(int Id)
    {
        return int.Parse(GetProperty("ExpendPower", Id));
    }
    
    public string GetName(int Id)
    {
        return GetProperty("Name", Id);
    }

    public string GetItemIcon(int Id)
    {
        return GetProperty("ItemIcon", Id);
    }

    public string GetLevelName(int id)
    {
        return GetProperty("LevelName", id);
    }

    public int[] GetLevelTargetCountArr(int id)
    {
        string str = GetProperty("MissionStepNum",id);
        int[] arr = Utils.ConvertTool.StringToAnyTypeArray<int>(str,'|');
        return arr;
    }

    /// <summary>
    /// Resolves the level's mission id, then joins that mission's icon, description and inner
    /// description with ':', e.g. "ico:desc:inner".
    /// </summary>
    public string GetLevelTargetStr(int id)
    {
        string str = string.Empty;
        int missionId = GetMissionId(id);
        string icon = MissionData.Instance.GetMissionIcon(missionId);
        string desc = MissionData.Instance.GetMissionDesc(missionId);
        string innerDesc = MissionData.Instance.GetMissionInnerDesc(missionId);
        str+=icon+":"+desc+":"+innerDesc;
        return str;
    }

    /// <summary>
    /// Expands each '|'-separated award id into "name=type=icon" and joins the results with '|',
    /// e.g. "3|7" becomes "n3=t3=i3|n7=t7=i7".
    /// </summary>
    public string GetLevelDiaoluoStr(int id)
    {
        string str = string.Empty;
        string diaoluoStr = GetProperty("LevelDiaoluo",id);
        string[] diaoluoArr = diaoluoStr.Split('|');
        for (int i=0; i<diaoluoArr.Length;i++)
        {
            str+=AwardData.Instance.GetName(int.Parse(diaoluoArr[i])); //name
            str+='='+AwardData.Instance.GetItemType(int.Parse(diaoluoArr[i]));//type
            str+='='+AwardData.Instance.GetIcon(int.Parse(diaoluoArr[i]));//icon
            if(i!=diaoluoArr.Length-1)
            {
                str+='|';
            }
        }
        return str;
    }

    public string GetLevelAwardStarStr(int starNum,int id)
    {
        string str = string.Empty;
        // The column name depends on the star count, e.g. starNum 2 reads "LevelAward2Star"; each
        // entry must be "awardId=count".
        string starAwardStr = GetProperty("LevelAward"+starNum+"Star",id);
        string[] starAwards = starAwardStr.Split('|');
        for (int i=0; i<starAwards.Length;i++)
        {
            string[] awardArr = starAwards[i].Split('=');
            string awardId=awardArr[0];
            string num=awardArr[1];
            str+=AwardData.Instance.GetName(int.Parse(awardId)); //name
            str+='='+AwardData.Instance.GetItemType(int.Parse(awardId));//type
            str+='='+AwardData.Instance.GetIcon(int.Parse(awardId));//icon
            // The count is appended last, so each entry comes out as "name=type=icon=count".
            str+='='+num;
            if (i != starAwards.Length - 1)
            {
                str += '|';
            }
        }
        return str;
    }

    public int[] GetLevelDrop(int id)
    {
        return Utils.ConvertTool.StringToAnyTypeArray<int>(GetProperty("LevelDiaoluo",id),'|');
    }

    /// <summary>
    /// The first '|' entry holds two '='-separated numbers and the rest hold one each, so the
    /// result is one slot longer than the entry count. For "5=2|8|9" it gives [5,2,8,9]. A first
    /// entry without '=' throws IndexOutOfRangeException.
    /// </summary>
    public int[] GetLittleObs(int id)
    {
        string[] littleStr = GetProperty("LittleObs", id).Split('|');
        string[] firstEntry = littleStr[0].Split('=');
        int[] littleObstacles = new int[littleStr.Length+1];
        for(int i=0;i<littleObstacles.Length;i++)
        {
            if (i < 2)
            {
                littleObstacles[i] = int.Parse(firstEntry[i]);
            }
            else 
            {
                littleObstacles[i] = int.Parse(littleStr[i-1]);
            }
        }
        return littleObstacles;
    }

    /// <summary>
    /// Same layout as GetLittleObs, read from the "BigObs" column.
    /// </summary>
    public int[] GetBigObs(int id)
    {
        string[] BigStr = GetProperty("BigObs", id).Split('|');
        string[] firstEntry = BigStr[0].Split('=');
        int[] bigObstacles = new int[BigStr.Length + 1];
        for (int i=0;i<bigObstacles.Length;i++)
        {
            if (i < 2)
            {
                bigObstacles[i] = int.Parse(firstEntry[i]);
            }
            else
            {
                bigObstacles[i] = int.Parse(BigStr[i-1]);
            }
        }
        return bigObstacles;
    }

    /// <summary>
    /// Any nonzero LevelGift value shows the level gift, so a value of 2 makes both this check and
    /// the shield-gift check true.
    /// </summary>
    public bool GetIsShowLevelGift(int id)
    {
        return (int.Parse(GetProperty("LevelGift",id)) == 0)? false:true;
    }
    public bool GetIsShowProtectShieldGift(int id) 
    {
        return (int.Parse(GetProperty("LevelGift",id)) == 2)? true:false;
    }
    public bool GetIsShowEndLevelGfit(int id)
    {
        return (int.Parse(GetProperty("EndLevelGift",id)) ==1)?true:false;
    }

    public float GetLevelStartRunSpeed(int id)
    {
        return float.Parse(GetProperty("StartRunSpeed", id));
    }
}
