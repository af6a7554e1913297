using UnityEngine;

/// <summary>
/// Loading and pause tips, ids 1..n.
/// </summary>
public class TipsData : IData
{
    private static TipsData instance;
    private TipsData()
    {
        InitData("Data/TipsData");
    }

    #region Properties
    public static TipsData Instance{
        get{
            if (instance == null)
                {
                    instance = new TipsData();
                }
                return instance;
        }
    }
    #endregion

    /// <summary>
    /// One tip picked with UnityEngine.Random, so Random.seed makes it repeatable.
    /// </summary>
    public string GetRandomContent()
    {
        int[] ids = GetIds();
        return GetProperty("Content", ids[Random.Range(0, ids.Length)]);
    }
}
