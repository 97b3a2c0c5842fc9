/*
 * Writes any dictionary as a JSON array of one-property objects, one per entry, using reflection
 * to read its Keys and Values properties; reading back is not supported.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace api_weltenix_commons
{
    public class DeepDictionaryConverter : JsonConverter
    {
        /// <summary>
        /// Accepts types that implement the non-generic IDictionary or any closed
        /// IDictionary&lt;,&gt; interface.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return typeof(IDictionary).IsAssignableFrom(objectType) || IsAssignableToGenericType(objectType, typeof(IDictionary<,>));
        }

        static bool IsAssignableToGenericType(Type givenType, Type genericType)
        {
            return givenType.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == genericType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var d = value.GetType();
            IEnumerable keys = (IEnumerable)d.GetProperty("Keys").GetValue(value, null);
            // Values is walked in step with Keys, so both must enumerate in matching order for
            // each value to land under its own key.
            var vals = ((IEnumerable)d.GetProperty("Values").GetValue(value, null)).GetEnumerator();
            writer.WriteStartArray();
            foreach (object key in keys)
            {
                vals.MoveNext();
                writer.WriteStartObject();
                // Each key is cast to string, so a non-string key throws InvalidCastException; for
                // example, {a:1,b:2} becomes [{"a":1},{"b":2}].
                writer.WritePropertyName((string)key);
                serializer.Serialize(writer, vals.Current);
                writer.WriteEndObject();
            }
            writer.WriteEndArray();
        }
    }
}
