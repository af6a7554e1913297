using System.Globalization;
using UnityEngine;

/// <summary>
/// Player models; ids are kind*100 + level (see IDTool), e.g. 203 is kind 2 at level 3. Each
/// level row holds what it costs to reach that level (UpgradeType/UpgradeCount).
/// </summary>
public class ModelData : IData
{
    private static ModelData instance;
    private ModelData()
    {
        InitData("Data/ModelData");
    }

    #region Properties
    public static ModelData Instance{
        get{
            if (instance == null)
                {
                    instance = new ModelData();
                }
                return instance;
        }
    }
    #endregion

    public string GetName(int id)
    {
        return GetProperty("Name", id);
    }

    public string GetPlayerIcon(int id)
    {
        return GetProperty("PlayerIcon", id);
    }

    /// <summary>
    /// The model's prefab name in the model pools.
    /// </summary>
    public string GetPrefabName(int id)
    {
        return GetProperty("PrefabName", id);
    }

    /// <summary>
    /// Extra coin share as a fraction: 0.25 shows as 25%.
    /// </summary>
    public float GetCoinAddPercent(int id)
    {
        return float.Parse(GetProperty("CoinAddPercent", id), CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Health points, one hit each and one HP bar step each.
    /// </summary>
    public int GetHP(int id)
    {
        return int.Parse(GetProperty("HP", id));
    }

    /// <summary>
    /// Seconds of the model's opening show before its animation plays.
    /// </summary>
    public float GetKaiChangTime(int id)
    {
        return float.Parse(GetProperty("KaiChangTime", id), CultureInfo.InvariantCulture);
    }

    public int GetLevel(int id)
    {
        return IDTool.GetLevel(id);
    }

    public int GetMaxLevel(int id)
    {
        return int.Parse(GetProperty("MaxLevel", id));
    }

    /// <summary>
    /// "Coin", "Jewel" or "Money" (paid), the currency for reaching this row's level.
    /// </summary>
    public string GetUpgradeType(int id)
    {
        return GetProperty("UpgradeType", id);
    }

    public int GetUpgradeCount(int id)
    {
        return int.Parse(GetProperty("UpgradeCount", id));
    }

    /// <summary>
    /// Sprite of the paid ("Money") upgrade from this row's level to the next.
    /// </summary>
    public string GetUpgradeTypeSprite(int id)
    {
        return GetProperty("UpgradeTypeSprite", id);
    }
}
