// Replacement for LitJson (plug-in), handing on to Newtonsoft.Json: JsonMapper turns objects into JSON text and back.
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LitJson
{
    public static class JsonMapper
    {
        // As LitJson: public fields and properties both ways, lists and arrays replaced (not appended to)
        // when read, strings that look like dates stay strings.
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            DateParseHandling = DateParseHandling.None
        };

        public static string ToJson(object obj)
        {
            JsonData data = obj as JsonData;
            if (data != null)
            {
                return data.ToJson();
            }
            return JsonConvert.SerializeObject(obj, settings);
        }

        public static JsonData ToObject(string json)
        {
            using (JsonTextReader reader = new JsonTextReader(new StringReader(json)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                return JsonData.Wrap(JToken.ReadFrom(reader));
            }
        }

        public static T ToObject<T>(string json)
        {
            if (typeof(T) == typeof(JsonData))
            {
                return (T)(object)ToObject(json);
            }
            return JsonConvert.DeserializeObject<T>(json, settings);
        }
    }
}
