using UnityEngine;

/// <summary>
/// The three level gifts of GamePayBox, keyed by (int)GamePayGiftType. A gift is
/// "awardId=count|..." with AwardData ids, holding 1, 3 or 5 entries (the layouts
/// DiscountGiftEffect knows).
/// </summary>
public class GamePayGiftData : IData
{
    /// <summary>
    /// Row ids; (int)type - 2 is the purchase event's number (Purchase_light_0, _1, _2).
    /// MiChang is the end-of-level gift, FreeKuiZheng the free level-2 gift, PayKuiZheng the paid
    /// in-level gift.
    /// </summary>
    public enum GamePayGiftType
    {
        MiChang = 2,
        FreeKuiZheng = 3,
        PayKuiZheng = 4,
    }

    private static GamePayGiftData instance;
    private GamePayGiftData()
    {
        InitData("Data/GamePayGiftData");
    }

    #region Properties
    public static GamePayGiftData Instance{
        get{
            if (instance == null)
                {
                    instance = new GamePayGiftData();
                }
                return instance;
        }
    }
    #endregion

    public string GetGiftStr(GamePayGiftType type)
    {
        return GetGiftStr((int)type);
    }

    public string GetGiftStr(int id)
    {
        return GetProperty("GiftStr", id);
    }

    /// <summary>
    /// The price hint text.
    /// </summary>
    public string GetPrice(GamePayGiftType type)
    {
        return GetProperty("Price", (int)type);
    }

    public int GetPayId(GamePayGiftType type)
    {
        return int.Parse(GetProperty("PayId", (int)type));
    }
}
