/*
 * Writes a Dictionary<TKey, TValue> as an array of its key/value pairs and rebuilds the dictionary
 * from such an array when reading.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace api_weltenix_commons
{
    public class JSONDictionaryConverter<TKey, TValue> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Matches only that exact closed type, not subclasses.
            return objectType == typeof(Dictionary<TKey, TValue>);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var kvp = ((Dictionary<TKey, TValue>)value).ToList();
            serializer.Serialize(writer, kvp);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A key that appears twice in the array makes ToDictionary throw ArgumentException.
            return serializer
                 .Deserialize<KeyValuePair<TKey, TValue>[]>(reader)
                 .ToDictionary(kv => kv.Key, kv => kv.Value);
        }
    }
}
