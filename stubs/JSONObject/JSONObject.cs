// Stand-in for the JSONObject library: a JSON value parsed from and printed to text, the work handed to System.Text.Json.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

public class JSONObject
{
    // null is a JSON null, which is also what text that does not parse gives.
    private JsonNode node;

    public JSONObject()
    {
        node = new JsonObject();
    }

    public JSONObject(string str, bool strict = false)
    {
        if (string.IsNullOrEmpty(str))
        {
            return;
        }
        try
        {
            node = JsonNode.Parse(str);
        }
        catch (JsonException)
        {
        }
    }

    private JSONObject(JsonNode node)
    {
        this.node = node;
    }

    // The value of a number; 0 for anything else.
    public float n
    {
        get
        {
            if (node is JsonValue && node.GetValueKind() == JsonValueKind.Number)
            {
                return float.Parse(node.ToJsonString(), CultureInfo.InvariantCulture);
            }
            return 0f;
        }
    }

    public bool HasField(string name)
    {
        return node is JsonObject && node.AsObject().ContainsKey(name);
    }

    // null when there is no such field, as in the library.
    public JSONObject GetField(string name)
    {
        return HasField(name) ? new JSONObject(node[name]) : null;
    }

    // Adds the field or replaces its value. A JSON null (what unparsable text gives) becomes an
    // object first, as in the library; so does any other value that is not an object.
    public void SetField(string name, int val)
    {
        if (!(node is JsonObject))
        {
            node = new JsonObject();
        }
        node[name] = val;
    }

    public string print(bool pretty = false)
    {
        if (node == null)
        {
            return "null";
        }
        JsonSerializerOptions options = new JsonSerializerOptions();
        options.WriteIndented = pretty;
        return node.ToJsonString(options);
    }
}
