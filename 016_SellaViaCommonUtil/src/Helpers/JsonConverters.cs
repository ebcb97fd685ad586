/*
 * Two Json.NET extensions: a converter that maps DateTime and DateTime? to numbers counted from a
 * fixed origin, and a contract resolver that filters which properties are serialized. Neither
 * keeps state beyond its constructor arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace SellaVia.Common.Util.Helpers
{
    /// <summary>
    /// DateTime as a Unix timestamp in milliseconds, read and written in China time (UTC+8).
    /// Reading also takes seconds (small numbers) and date text.
    /// </summary>
    public class ChinaTimeStampDateTimeConverter : JsonConverter
    {
        /// <summary>
        /// Unspecified kind, so values are measured from this origin without any time-zone
        /// conversion.
        /// </summary>
        private static readonly DateTime ChinaStart = new DateTime(1970, 1, 1, 8, 0, 0);

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(DateTime) || objectType == typeof(DateTime?);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Null or "" gives default(DateTime) for a plain DateTime and null for DateTime?.
            if (reader.TokenType == JsonToken.Null || (reader.TokenType == JsonToken.String && string.IsNullOrEmpty((string)reader.Value)))
                return objectType == typeof(DateTime) ? (object)default(DateTime) : null;
            if (reader.TokenType == JsonToken.Date) return (DateTime)reader.Value;
            long stamp;
            if (reader.TokenType == JsonToken.Integer || reader.TokenType == JsonToken.Float) stamp = Convert.ToInt64(reader.Value);
            else if (!long.TryParse(reader.Value.ToString(), out stamp)) return DateTime.Parse(reader.Value.ToString());
            // Numbers above 99999999999 are milliseconds, the rest seconds: 1700000000 adds
            // seconds, while 1700000000000 adds milliseconds.
            return stamp > 99999999999L ? ChinaStart.AddMilliseconds(stamp) : ChinaStart.AddSeconds(stamp);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
                return;
            }
            // The long cast drops fractional milliseconds.
            writer.WriteValue((long)((DateTime)value - ChinaStart).TotalMilliseconds);
        }
    }

    /// <summary>
    /// Serializes only the listed properties (retain true) or all but them (retain false).
    /// </summary>
    public class LimitPropsContractResolver : DefaultContractResolver
    {
        private readonly string[] _props;
        private readonly bool _retain;

        public LimitPropsContractResolver(string[] props, bool retain)
        {
            _props = props;
            _retain = retain;
        }

        protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
        {
            // Each name is matched case-sensitively against the JSON property name: props {"Id"}
            // with retain true keeps only Id, and with false keeps everything else.
            return base.CreateProperties(type, memberSerialization).Where(p => _props.Contains(p.PropertyName) == _retain).ToList();
        }
    }
}
