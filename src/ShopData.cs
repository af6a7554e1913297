/*
 * Gives read access to the shop's pack table, loaded from the Data/ShopData resource through
 * IData's InitData when the single instance is first requested. Each getter looks up one column of
 * the row with the given id; most return the raw text, while Cost and PayCodeIndex are parsed to
 * integers.
 */
using UnityEngine;

/// <summary>
/// The shop's six packs, ids 1-6. Buy/gift types are "Null", "DoubleCoin", "Coin", "Jewel" or
/// "Power"; a discount text of "0" means none.
/// </summary>
public class ShopData : IData
{
    private static ShopData instance;
    /// <summary>
    /// Private, so the only instance is the one that Instance builds.
    /// </summary>
    private ShopData()
    {
        InitData("Data/ShopData");
    }

    #region Properties
    public static ShopData Instance{
        get{
            // The table is loaded on the first read of Instance and reused by every later call.
            if (instance == null)
                {
                    instance = new ShopData();
                }
                return instance;
        }
    }
    #endregion

    public string GetName(int id)
    {
        return GetProperty("Name", id);
    }

    public string GetBuyType(int id)
    {
        return GetProperty("BuyType", id);
    }

    public string GetBuyCount(int id)
    {
        return GetProperty("BuyCount", id);
    }

    public string GetBuyIconName(int id)
    {
        return GetProperty("BuyIconName", id);
    }

    public string GetGiftType(int id)
    {
        return GetProperty("GiftType", id);
    }

    public string GetGiftCount(int id)
    {
        return GetProperty("GiftCount", id);
    }

    public string GetGiftIconName(int id)
    {
        return GetProperty("GiftIconName", id);
    }

    /// <summary>
    /// Price in yuan.
    /// </summary>
    public int GetCost(int id)
    {
        // int.Parse throws a FormatException if the Cost cell is not a whole number.
        return int.Parse(GetProperty("Cost", id));
    }

    public string GetDescText(int id)
    {
        return GetProperty("DescText", id);
    }

    public string GetDiscountText(int id)
    {
        return GetProperty("DiscountText", id);
    }

    public string GetIconSpriteName(int id)
    {
        return GetProperty("IconSpriteName", id);
    }

    /// <summary>
    /// Pay id handed to PayBuildPayManage.Pay.
    /// </summary>
    public int GetPayCodeIndex(int id)
    {
        return int.Parse(GetProperty("PayCodeIndex", id));
    }
}
