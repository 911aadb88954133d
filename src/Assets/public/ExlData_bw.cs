/*
 * Keeps a table as BinaryFormatter bytes inside a ScriptableObject and turns it back into rows
 * whose cells are plain objects. GetExlData deserializes and then runs Init, which maps the value
 * in column 0 of each row to that row's position. GetRowByIndex and GetField resolve ids through
 * that map, while GetRowByNum and GetFieldByRowAndNum use raw positions. Column names map to
 * column numbers through FieldNameList.
 */
using System.IO;
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

public class ExlDataAsset_bw : ScriptableObject
{
    [SerializeField]
    byte[] _bytes;

    public ExlData_bw GetExlData()
    {
        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream(_bytes);

        ExlData_bw data = bf.Deserialize(ms) as ExlData_bw;

        if (data != null)
            data.Init();

        return data;
    }

    /// <summary>
    /// Overwrites the stored bytes with a fresh serialization; every object reachable from exl must
    /// be serializable or Serialize throws.
    /// </summary>
    public void SetExlDataBytes(ExlData_bw exl)
    {
        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();

        bf.Serialize(ms, exl);

        _bytes = ms.ToArray();
    }
}

[System.Serializable]
public class ExlData_bw
{
    public ExlRow_bw[] RowList;
    public List<string> FieldTypeList;
    public Dictionary<string, int> FieldNameList;


    /// <summary>
    /// Not serialized, so it is null after deserialization until Init rebuilds it; ContainsIndex
    /// needs it built.
    /// </summary>
    [System.NonSerialized]
    private Dictionary<int, int> _indexList;

    /// <summary>
    /// Reverse lookup by linear scan; returns the first name mapped to that column, or null.
    /// </summary>
    public string GetFiledName(int field)
    {
        foreach (var i in FieldNameList)
        {
            if (i.Value == field)
                return i.Key;
        }

        return null;
    }

    /// <summary>
    /// Unboxes row 0's cell at that column as an int; a null or non-int cell throws.
    /// </summary>
    public int GetFieldType(int field)
    {
        return (int)RowList[0].GetRowField(field);
    }

    public object GetField(int index, string fieldName)
    {
        int field = 0;

        if (GetFieldByName(fieldName, out field))
        {
            return GetField(index, field);
        }

        return null;
    }

    public object GetField(int index, int field)
    {
        ExlRow_bw row = GetRowByIndex(index);

        if (row != null)
        {
            return row.GetRowField(field);
        }

        return null;
    }

    /// <summary>
    /// With no id map yet, the id is treated as a row position; with a map, an unknown id yields
    /// null.
    /// </summary>
    public ExlRow_bw GetRowByIndex(int id)
    {
        if (_indexList != null)
        {
            int rowIndex = 0;

            if (_indexList.TryGetValue(id, out rowIndex))
            {
                return GetRowByNum(rowIndex);
            }
        }
        else
        {
            return GetRowByNum(id);
        }

        return null;
    }

    public object GetFieldByRowAndNum(int rowIndex, int fieldIndex)
    {
        ExlRow_bw row = GetRowByNum(rowIndex);

        if (row != null)
        {
            return row.GetRowField(fieldIndex);
        }

        return null;
    }

    public ExlRow_bw GetRowByNum(int rowIndex)
    {
        if (rowIndex >= 0 && rowIndex < GetRowCount())
        {
            return RowList[rowIndex];
        }

        return null;
    }

    public int GetFieldCount()
    {
        return FieldNameList.Count;
    }

    public int GetRowCount()
    {
        return RowList.Length;
    }

    public bool GetFieldByName(string fieldName, out int field)
    {
        return FieldNameList.TryGetValue(fieldName, out field);
    }

    public bool ContainsIndex(int index)
    {
        return _indexList.ContainsKey(index);
    }

    /// <summary>
    /// Column 0 must hold boxed ints: another type throws on the cast, and a repeated id makes Add
    /// throw. For example, ids 10 and 20 give {10→0, 20→1}.
    /// </summary>
    public void Init()
    {
        if (_indexList == null)
        {
            int rowCount = GetRowCount();
            _indexList = new Dictionary<int, int>();

            for (int i = 0; i < rowCount; ++i)
            {
                int index = (int)GetFieldByRowAndNum(i, 0);
                _indexList.Add(index, i);
            }
        }
    }
}

[System.Serializable]
public class ExlRow_bw
{
    public object[] FieldList;

    public object GetRowField(int index)
    {
        if (index >= 0 && index < FieldList.Length)
        {
            return FieldList[index];
        }

        return null;
    }
}
