/*
 * Returns payment tip text by id from data that the constructor loads from "Data/PayTipsData".
 */
using UnityEngine;

public class PayTipsData : IData
{
	private static PayTipsData instance;

	private PayTipsData()
	{
		InitData("Data/PayTipsData");
	}

		#region Properties
    /// <summary>
    /// Built on first access, then reused for every later call.
    /// </summary>
    public static PayTipsData Instance{
        get{
            if (instance == null)
                {
                    instance = new PayTipsData();
                }
                return instance;
        }
    }

		#endregion
    
    /// <summary>
    /// Returns the raw "Content" string for the id with no parsing.
    /// </summary>
    public string GetContent(int Id)
    {
        return GetProperty("Content", Id);
    }
}
