// Stand-in for Mono.Android's Org.Json.JSONObject, kept in a System.Text.Json node: nested
// objects stay objects, and ToString gives the JSON text.
using System.Text.Json.Nodes;

namespace Org.Json
{
    /// <summary>A JSON object of name/value pairs.</summary>
    public class JSONObject : Java.Lang.Object
    {
        readonly JsonObject node;

        public JSONObject()
        {
            node = new JsonObject();
        }

        /// <summary>Parses the JSON text of an object; malformed text throws.</summary>
        public JSONObject(string json)
        {
            node = JsonNode.Parse(json).AsObject();
        }

        /// <summary>Sets name to value (a JSONObject, a string, a number, a bool or null); returns this object.</summary>
        public JSONObject Put(string name, object value)
        {
            node[name] = value is JSONObject json ? json.node.DeepClone() : JsonValue.Create(value);
            return this;
        }

        public override string ToString() => node.ToJsonString();
    }
}
