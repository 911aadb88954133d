// Stand-in for the game's JSON library: a JSON array as a list of values (see JSONObject for the value kinds).
using System.Collections.Generic;

public class JSONArray : List<object>
{
    public override string ToString() { return JSONConvert.Write(this); }
}
