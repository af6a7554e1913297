using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Item groups laid along a level: ids are 2000000 + level*10000 + 100 + n, n = 1..GetGroupCount.
/// A group covers Length units of road of RoadType; PrefabName is its prefab in the item pool.
/// The endless level is 99.
/// </summary>
public class ItemGroupData : IData
{
    private static ItemGroupData instance;
    private ItemGroupData()
    {
        InitData("Data/ItemGroupData");
    }

    #region Properties
    public static ItemGroupData Instance{
        get{
            if (instance == null)
                {
                    instance = new ItemGroupData();
                }
                return instance;
        }
    }
    #endregion

    public static int GetGroupId(int level, int n)
    {
        return 2000000 + level * 10000 + 100 + n;
    }

    /// <summary>
    /// How many groups level has (n runs 1..count); 0 for an unknown level.
    /// </summary>
    public int GetGroupCount(int level)
    {
        int count = 0;
        int[] ids = GetIds();
        for (int i = 0; i < ids.Length; i++)
        {
            if (ids[i] > GetGroupId(level, 0) && ids[i] < GetGroupId(level, 100))
            {
                count++;
            }
        }
        return count;
    }

    public RoadType GetRoadType(int id)
    {
        return (RoadType)Enum.Parse(typeof(RoadType), GetProperty("RoadType", id));
    }

    public float GetLength(int id)
    {
        return float.Parse(GetProperty("Length", id), CultureInfo.InvariantCulture);
    }

    public string GetPrefabName(int id)
    {
        return GetProperty("PrefabName", id);
    }
}
