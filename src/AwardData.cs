/*
 * Looks up award entries by id, with name, item type and icon each read as a string through
 * GetProperty under its own key, after the constructor has loaded "Data/AwardData" via InitData.
 */
using UnityEngine;

public class AwardData : IData
{
	private static AwardData instance;

	private AwardData()
	{
		InitData("Data/AwardData");
    	}

		#region Properties
    	/// <summary>
    	/// Creates the single instance on first access, which triggers the data load, and returns
    	/// that same instance afterwards.
    	/// </summary>
    	public static AwardData Instance{
        	get{
          	  	if (instance == null)
                	{
                    		instance = new AwardData();
                	}
                	return instance;
        	}
    	}

		#endregion
    
    	public string GetName(int id)
    	{
        	return GetProperty("Name", id);
    	}
    
    	public string GetItemType(int id)
   	 {
        	return GetProperty("ItemType", id);
    	}
    
    	public string GetIcon(int id)
    	{
        	return GetProperty("Icon", id);
    	}
}
