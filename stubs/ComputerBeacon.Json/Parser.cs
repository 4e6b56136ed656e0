// Stand-in for ComputerBeacon.Json's Parser (no registry serves that library): Newtonsoft.Json reads
// the text, which comes back as JsonObject, JsonArray, string, number, bool or null.
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ComputerBeacon.Json
{
    public static class Parser
    {
        public static object Parse(string text)
        {
            // Strings stay strings: no date parsing.
            var reader = new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None };
            return Convert(JToken.ReadFrom(reader));
        }

        private static object Convert(JToken token)
        {
            var jsonObject = token as JObject;
            if (jsonObject != null)
            {
                var result = new JsonObject();
                foreach (var property in jsonObject.Properties())
                {
                    result[property.Name] = Convert(property.Value);
                }

                return result;
            }

            var jsonArray = token as JArray;
            if (jsonArray != null)
            {
                var result = new JsonArray();
                result.AddRange(jsonArray.Select(Convert));
                return result;
            }

            return ((JValue)token).Value;
        }
    }
}
