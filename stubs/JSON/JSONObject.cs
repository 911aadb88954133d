// Stand-in for the game's JSON library: a JSON object as a name -> value table.
// Values are string, long, double, bool, null, JSONObject or JSONArray; ToString() gives the JSON text
// (a string value itself prints bare, as callers do int.Parse(obj["x"].ToString())).
using System.Collections.Generic;

public class JSONObject : Dictionary<string, object>
{
    public new object this[string key]
    {
        get { object v; return TryGetValue(key, out v) ? v : null; }
        set { base[key] = value; }
    }

    /// <summary>The table itself (callers walk it as key/value pairs).</summary>
    public Dictionary<string, object> _dict { get { return this; } }

    public override string ToString() { return JSONConvert.Write(this); }
}
