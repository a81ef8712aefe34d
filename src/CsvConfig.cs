/*
 * Loads a comma-separated table from a text asset in a resource bundle, splits it into rows of
 * cells and caches the parsed table in a static dictionary keyed by "bundle.name", so later
 * instances with the same key skip loading. Row 0 is the header, and its cells become the keys.
 * GetItem builds a CsvItem, a dictionary of raw cell strings for one row, on first request and
 * caches it per instance. The Find methods scan data rows from index 1 using exact string
 * comparison.
 */
using System.Collections.Generic;
using UnityEngine;

public class CsvItem : Dictionary<string, object>
{
    public string GetString(string key)
    {
        if (ContainsKey(key))
        {
            var v = this[key];
            if (v.GetType() == typeof(string))
            {
                return v as string;
            }
            return System.Convert.ToString(v);
        }
        return string.Empty;
    }
    public int GetInt(string key)
    {
        if (ContainsKey(key))
        {
            var v = this[key];
            if (v.GetType() != typeof(int))
            {
                // A cell such as "12" becomes 12 and replaces the stored string, so the next call
                // only unboxes; non-numeric text makes Convert.ToInt32 throw FormatException.
                v = System.Convert.ToInt32(v);
                this[key] = v;
            }
            return (int)v;
        }
        return 0;
    }
    public float GetFloat(string key)
    {
        if (ContainsKey(key))
        {
            var v = this[key];
            if (v.GetType() != typeof(float))
            {
                v = System.Convert.ToSingle(v);
                this[key] = v;
            }
            return (float)v;
        }
        return 0;
    }
}
public class CsvConfig
{
    private static Dictionary<string, string[][]> csvs = new Dictionary<string, string[][]>();

    public string[][] datas;
    /// <summary>
    /// Per-instance row cache, so repeated lookups of a row return the same CsvItem and keep the
    /// values its getters converted.
    /// </summary>
    private Dictionary<int, CsvItem> items = new Dictionary<int, CsvItem>();
    private string[] keys;
    public CsvConfig(string name, string bundleName = null)
    {
        bundleName = bundleName == null ? "config" : bundleName;
        var path = bundleName + "." + name;
        if (!csvs.TryGetValue(path, out datas))
        {
            // Trailing newlines are trimmed so the file's last line break does not produce an
            // empty final row; TrimEnd('\r') below handles CRLF files.
            var str = ResourceManager.LoadAsset<TextAsset>(bundleName, name).text.TrimEnd('\n');
            var lines = str.Split('\n');
            datas = new string[lines.Length][];
            for (var i = 0; i < lines.Length; i++)
            {
                var cells = lines[i].TrimEnd('\r').Split(',');
                datas[i] = cells;
                //分割特殊部分
                if (lines[i].Contains("\""))
                {
                    // Rejoins quoted cells that held commas, working right to left. The line
                    // a,"b,c",d splits into a | "b | c" | d. The cell c" ends but does not start
                    // with a quote, so it is appended to "b, giving "b,c", and later cells shift
                    // left. The next step sees "b,c" and strips the quotes to b,c. The array keeps
                    // its length, and GetItem reads only as many cells as the header has.
                    for (var j = cells.Length - 1; j >= 0; j--)
                    {
                        if (cells[j].EndsWith("\""))
                        {
                            if (cells[j].StartsWith("\""))
                            {
                                cells[j] = cells[j].Trim('"');
                            }
                            else
                            {
                                cells[j - 1] += "," + cells[j];
                                cells[j] = null;
                                for (var k = j; k < cells.Length - 1; k++)
                                {
                                    cells[k] = cells[k + 1];
                                }
                            }
                        }
                    }
                }
            }
            csvs[path] = datas;
        }

        keys = datas[0];
    }
    public int Count { get { return datas.Length - 1; } }
    /// <summary>
    /// Row 0 is the header, so data rows are 1 to Count; each row needs at least as many cells as
    /// the header.
    /// </summary>
    public CsvItem GetItem(int row)
    {
        CsvItem csvItem;
        if (!items.TryGetValue(row, out csvItem))
        {
            csvItem = new CsvItem();
            for (var i = 0; i < keys.Length; i++)
            {
                csvItem[keys[i]] = datas[row][i];
            }
            items[row] = csvItem;
        }
        return csvItem;
    }
    public CsvItem this[int row]
    {
        get
        {
            return GetItem(row);
        }
    }
    public int KeyToIndex(string key)
    {
        for (var i = 0; i < keys.Length; i++)
        {
            if (keys[i] == key)
            {
                return i;
            }
        }
        return -1;
    }
    public CsvItem FindItem(string key, string value)
    {
        var idx = KeyToIndex(key);
        if (idx != -1)
        {
            for (var i = 1; i < datas.Length; i++)
            {
                if (datas[i][idx] == value)
                {
                    return GetItem(i);
                }
            }
        }
        return null;
    }
    public CsvItem[] FindItems(string key, string value)
    {
        List<CsvItem> list = new List<CsvItem>();
        var idx = KeyToIndex(key);
        if (idx != -1)
        {
            for (var i = 1; i < datas.Length; i++)
            {
                if (datas[i][idx] == value)
                {
                    list.Add(GetItem(i));
                }
            }
        }
        return list.ToArray();
    }
    public CsvItem FindItem2keys(string key1, string value1, string key2, string value2)
    {
        var idx1 = KeyToIndex(key1);
        var idx2 = KeyToIndex(key2);
        if (idx1 != -1 && idx2 != -1)
        {
            for (var i = 1; i < datas.Length; i++)
            {
                if (datas[i][idx1] == value1 && datas[i][idx2] == value2)
                {
                    return GetItem(i);
                }
            }
        }
        return null;
    }
}
