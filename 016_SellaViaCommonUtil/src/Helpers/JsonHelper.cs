/*
 * Formatting helpers on Json.NET: one re-indents existing JSON text and throws on invalid input;
 * the other serializes an object with indentation.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SellaVia.Common.Util.Helpers
{
    public static class JsonHelper
    {
        /// <summary>
        /// Indented copy of the JSON text.
        /// </summary>
        public static string ConvertJsonString(string json)
        {
            return JToken.Parse(json).ToString(Formatting.Indented);
        }

        public static string JsonFormatSerializeObject(object obj)
        {
            return JsonConvert.SerializeObject(obj, Formatting.Indented);
        }
    }
}
