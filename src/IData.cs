using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using MiniJSON;

/// <summary>
/// Base of the read-only data tables. A table is a TextAsset under Resources holding one JSON
/// object keyed by id; each row maps a column name to a string value.
/// </summary>
public abstract class IData
{
    private string tablePath;
    private Dictionary<string, object> table;

    protected void InitData(string path)
    {
        tablePath = path;
        TextAsset asset = Resources.Load(path) as TextAsset;
        if (asset == null)
        {
            throw new System.IO.FileNotFoundException("No data table at Resources/" + path);
        }
        table = Json.Deserialize(asset.text) as Dictionary<string, object>;
        if (table == null)
        {
            throw new System.FormatException("Data table " + path + " is not a JSON object");
        }
    }

    /// <summary>
    /// The cell's text. A missing id or column throws, naming the table, column and id.
    /// </summary>
    protected string GetProperty(string column, int id)
    {
        object row;
        object value;
        Dictionary<string, object> columns = null;
        if (table.TryGetValue(id.ToString(CultureInfo.InvariantCulture), out row))
        {
            columns = row as Dictionary<string, object>;
        }
        if (columns == null || !columns.TryGetValue(column, out value))
        {
            throw new KeyNotFoundException(tablePath + " has no " + column + " for id " + id);
        }
        return System.Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Every id of the table in ascending order, for tables that count or list their rows.
    /// </summary>
    protected int[] GetIds()
    {
        List<int> ids = new List<int>();
        foreach (string key in table.Keys)
        {
            ids.Add(int.Parse(key, CultureInfo.InvariantCulture));
        }
        ids.Sort();
        return ids.ToArray();
    }
}
