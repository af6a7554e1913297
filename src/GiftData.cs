using UnityEngine;

/// <summary>
/// In-game gift packs, keyed by (int)GiftType: 1 = GoldenGift (coins), 2 = JewelGift (jewels).
/// </summary>
public class GiftData : IData
{
    private static GiftData instance;
    private GiftData()
    {
        InitData("Data/GiftData");
    }

    #region Properties
    public static GiftData Instance{
        get{
            if (instance == null)
                {
                    instance = new GiftData();
                }
                return instance;
        }
    }
    #endregion

    public string GetName(int id)
    {
        return GetProperty("Name", id);
    }

    public string GetIconName(int id)
    {
        return GetProperty("IconName", id);
    }

    /// <summary>
    /// Coins or jewels the pack gives.
    /// </summary>
    public int GetCount(int id)
    {
        return int.Parse(GetProperty("Count", id));
    }

    public string GetDesc(int id)
    {
        return GetProperty("Desc", id);
    }

    public int GetPayId(int id)
    {
        return int.Parse(GetProperty("PayId", id));
    }
}
