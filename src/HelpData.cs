using UnityEngine;

/// <summary>
/// Lines of the help box, ids 1..n.
/// </summary>
public class HelpData : IData
{
    private static HelpData instance;
    private HelpData()
    {
        InitData("Data/HelpData");
    }

    #region Properties
    public static HelpData Instance{
        get{
            if (instance == null)
                {
                    instance = new HelpData();
                }
                return instance;
        }
    }
    #endregion

    public int GetHelpDataItemCount()
    {
        return GetIds().Length;
    }

    /// <summary>
    /// The help line at a 1-based index.
    /// </summary>
    public string GetHelpDataItem(int index)
    {
        return GetProperty("Content", index);
    }
}
