using UnityEngine;

/// <summary>
/// Level missions. MissionType names the GameData counter the mission counts ("CollectCoin",
/// "KillLittleCount", "RunDistance", "ScoreCount", "PlayUseTime"); mission 14 is the time-limit
/// mission, counting PlayUseTime against falling steps.
/// </summary>
public class MissionData : IData
{
    private static MissionData instance;
    private MissionData()
    {
        InitData("Data/MissionData");
    }

    #region Properties
    public static MissionData Instance{
        get{
            if (instance == null)
                {
                    instance = new MissionData();
                }
                return instance;
        }
    }
    #endregion

    public string GetMissionIcon(int id)
    {
        return GetProperty("MissionIcon", id);
    }

    public string GetMissionDesc(int id)
    {
        return GetProperty("MissionDesc", id);
    }

    public string GetMissionInnerDesc(int id)
    {
        return GetProperty("MissionInnerDesc", id);
    }

    /// <summary>
    /// Name of the GameData counter this mission counts, e.g. "CollectCoin".
    /// </summary>
    public string GetMissionType(int id)
    {
        return GetProperty("MissionType", id);
    }
}
