using UnityEngine;

/// <summary>
/// The lucky wheel's slots. Callers pass a 0-based slot index (row id = index + 1); the
/// probabilities of all slots sum to 100 and each prize is a PlayerData.ItemType name.
/// </summary>
public class TurnplateData : IData
{
    private static TurnplateData instance;
    private TurnplateData()
    {
        InitData("Data/TurnplateData");
    }

    #region Properties
    public static TurnplateData Instance{
        get{
            if (instance == null)
                {
                    instance = new TurnplateData();
                }
                return instance;
        }
    }
    #endregion

    public int GetItemCount()
    {
        return GetIds().Length;
    }

    /// <summary>
    /// Chance of the slot in percent.
    /// </summary>
    public int GetProbability(int index)
    {
        return int.Parse(GetProperty("Probability", index + 1));
    }

    public int GetAwardCount(int index)
    {
        return int.Parse(GetProperty("AwardCount", index + 1));
    }

    public string GetSpriteName(int index)
    {
        return GetProperty("SpriteName", index + 1);
    }

    /// <summary>
    /// Grants the slot's prize to PlayerData and saves.
    /// </summary>
    public void AddAward(int index)
    {
        PlayerData.Instance.AddItemNum(GetProperty("ItemType", index + 1), GetAwardCount(index));
        PlayerData.Instance.SaveData();
    }
}
