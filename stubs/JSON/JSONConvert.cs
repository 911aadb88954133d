// Stand-in for the game's JSON library: text <-> JSONObject/JSONArray, parsed and written by System.Text.Json.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

public static class JSONConvert
{
    static readonly JsonDocumentOptions Opts = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };

    /// <summary>Parses a JSON object; null when the text is not one.</summary>
    public static JSONObject DeserializeObject(string text) { return Parse(text) as JSONObject; }

    /// <summary>Parses a JSON array; null when the text is not one.</summary>
    public static JSONArray DeserializeArray(string text) { return Parse(text) as JSONArray; }

    static object Parse(string text)
    {
        if (string.IsNullOrEmpty(text)) return null;
        try { using (JsonDocument doc = JsonDocument.Parse(text.Trim('\uFEFF', ' ', '\r', '\n', '\t'), Opts)) return From(doc.RootElement); }
        catch (JsonException) { return null; }
    }

    static object From(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                JSONObject o = new JSONObject();
                foreach (JsonProperty p in e.EnumerateObject()) o[p.Name] = From(p.Value);
                return o;
            case JsonValueKind.Array:
                JSONArray a = new JSONArray();
                foreach (JsonElement x in e.EnumerateArray()) a.Add(From(x));
                return a;
            case JsonValueKind.String: return e.GetString();
            case JsonValueKind.Number: long l; return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
            case JsonValueKind.True: return true;
            case JsonValueKind.False: return false;
            default: return null;
        }
    }

    internal static string Write(object value)
    {
        MemoryStream ms = new MemoryStream();
        using (Utf8JsonWriter w = new Utf8JsonWriter(ms, new JsonWriterOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
            Put(w, value);
        return Encoding.UTF8.GetString(ms.ToArray());
    }

    static void Put(Utf8JsonWriter w, object v)
    {
        if (v is IDictionary<string, object> d) { w.WriteStartObject(); foreach (var kv in d) { w.WritePropertyName(kv.Key); Put(w, kv.Value); } w.WriteEndObject(); }
        else if (v is IList<object> a) { w.WriteStartArray(); foreach (object x in a) Put(w, x); w.WriteEndArray(); }
        else if (v is string s) w.WriteStringValue(s);
        else if (v is bool b) w.WriteBooleanValue(b);
        else if (v is long l) w.WriteNumberValue(l);
        else if (v is int i) w.WriteNumberValue(i);
        else if (v is double f) w.WriteNumberValue(f);
        else if (v is float g) w.WriteNumberValue(g);
        else if (v == null) w.WriteNullValue();
        else w.WriteStringValue(v.ToString());
    }
}
