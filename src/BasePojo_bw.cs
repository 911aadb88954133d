/*
 * Fills a config object from a table row or a JSON object by matching keys to public writable
 * properties of the runtime type. Those properties are found by reflection and cached per type.
 * Each value goes through ConvertValue_bw. A key with no matching property, a null value or a
 * failed conversion is skipped and leaves the property unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

/// <summary>
/// 配置数据基类: 把.exl表的一行(或场景JSON的一个对象)按列名填入同名属性
/// </summary>
public class BasePojo_bw
{
    #region fields
    private int _id;
    private string _name;

    /// <summary>
    /// Keyed by runtime type, so each subclass builds its name-to-property map once and reuses it
    /// for every row.
    /// </summary>
    private static Dictionary<Type, Dictionary<string, PropertyInfo>> _propertyCache = new Dictionary<Type, Dictionary<string, PropertyInfo>>();
    #endregion

    #region properties
    public int Id
    {
        get { return _id; }
        set { _id = value; }
    }

    public string Name
    {
        get { return _name; }
        set { _name = value; }
    }
    #endregion

    /// <summary>
    /// 读取配置表的一行: 首列为行索引(Id), 其余列按列名赋给同名属性
    /// </summary>
    public void LoadConfig_bw(ExlData_bw data, ExlRow_bw row)
    {
        if (data == null || row == null)
        {
            return;
        }
        // Column 0 is the row index and fills Id; if the field list also maps an Id column, that
        // later assignment wins.
        SetValue_bw("Id", row.GetRowField(0));
        if (data.FieldNameList != null)
        {
            foreach (KeyValuePair<string, int> field in data.FieldNameList)
            {
                SetValue_bw(field.Key, row.GetRowField(field.Value));
            }
        }
    }

    /// <summary>
    /// 读取场景配置里的JSON对象: 键名对应属性名
    /// </summary>
    public void ParseJSON(JSONObject json)
    {
        if (json != null)
        {
            foreach (KeyValuePair<string, object> kv in json)
            {
                SetValue_bw(kv.Key, kv.Value);
            }
        }
    }

    /// <summary>
    /// 按名字给属性赋值(类型自动转换), 没有该属性或值无法转换时返回false
    /// </summary>
    protected bool SetValue_bw(string name, object value)
    {
        if (name == null || value == null)
        {
            return false;
        }
        PropertyInfo property;
        if (!GetProperties_bw(GetType()).TryGetValue(name, out property))
        {
            return false;
        }
        object v = ConvertValue_bw(value, property.PropertyType);
        if (v == null)
        {
            return false;
        }
        property.SetValue(this, v, null);
        return true;
    }

    private static Dictionary<string, PropertyInfo> GetProperties_bw(Type type)
    {
        Dictionary<string, PropertyInfo> list;
        if (!_propertyCache.TryGetValue(type, out list))
        {
            list = new Dictionary<string, PropertyInfo>(StringComparer.Ordinal);
            foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Read-only and indexer properties are left out. When a derived class hides a base
                // property of the same name, only the first one returned is kept.
                if (p.CanWrite && p.GetIndexParameters().Length == 0 && !list.ContainsKey(p.Name))
                {
                    list.Add(p.Name, p);
                }
            }
            _propertyCache.Add(type, list);
        }
        return list;
    }

    private static object ConvertValue_bw(object value, Type type)
    {
        if (type.IsInstanceOfType(value))
        {
            return value;
        }
        if (type == typeof(string))
        {
            return value.ToString();
        }
        // Strings are trimmed, and a blank cell converts to null so the property keeps its value.
        // For bool, only 1 or true (any case) give true; any other text gives false.
        string s = value as string;
        if (s != null)
        {
            s = s.Trim();
            if (s.Length == 0)
            {
                return null;
            }
            if (type == typeof(bool))
            {
                return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
            }
            value = s;
        }
        if (type.IsEnum)
        {
            // Enums are converted through int first, so "3" becomes the enum value 3.
            object n = ChangeType_bw(value, typeof(int));
            return n == null ? null : Enum.ToObject(type, (int)n);
        }
        // "2.6" for an int property fails the direct conversion, then parses as 2.6 and rounds to
        // 3. Math.Round rounds halves to even, so "2.5" gives 2.
        object result = ChangeType_bw(value, type);
        double d;
        if (result == null && s != null && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
        {
            // "1.0" 之类写成小数的整数列
            result = ChangeType_bw(Math.Round(d), type);
        }
        return result;
    }

    private static object ChangeType_bw(object value, Type type)
    {
        try
        {
            // Format, cast and overflow failures become null, which callers treat as not
            // convertible; other exceptions still propagate.
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
        catch (FormatException)
        {
        }
        catch (InvalidCastException)
        {
        }
        catch (OverflowException)
        {
        }
        return null;
    }
}
