using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Newtonsoft.Json.Converters
{
    /// <summary>
    /// Converts a <see cref="IDictionary"/> to and from JSON.
    /// </summary>
    public class DictonaryConverter : JsonConverter
    {
        /// <summary>
        /// Writes the JSON representation of the object.
        /// </summary>
        /// <param name="writer">The <see cref="JsonWriter"/> to write to.</param>
        /// <param name="value">The value.</param>
        /// <param name="serializer">The calling serializer.</param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var dict = (IDictionary)value;

            writer.WriteStartObject();

            IDictionaryEnumerator kvEnumerator = dict.GetEnumerator();
            kvEnumerator.Reset();

            while (kvEnumerator.MoveNext())
            {
                // Keys are written with ToString, so a null key throws and two keys with the same
                // text produce duplicate property names.
                writer.WritePropertyName(kvEnumerator.Key.ToString());
                serializer.Serialize(writer, kvEnumerator.Value);
            }

            writer.WriteEndObject();
        }

        /// <summary>
        /// Reads the JSON representation of the object.
        /// </summary>
        /// <param name="reader">The <see cref="JsonReader"/> to read from.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="existingValue">The existing value of object being read.</param>
        /// <param name="serializer">The calling serializer.</param>
        /// <returns>The object value.</returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null is returned as null only when the target type can hold it.
            if (reader.TokenType == JsonToken.Null)
            {
                if (objectType.IsValueType && Nullable.GetUnderlyingType(objectType) == null)
                {
                    IJsonLineInfo lineInfo = reader as IJsonLineInfo;
                    throw new JsonSerializationException(string.Format(CultureInfo.InvariantCulture, "Cannot convert null value to {0}.", objectType), reader.Path, lineInfo?.LineNumber ?? 0, lineInfo?.LinePosition ?? 0, null);
                }

                return null;
            }

            JObject obj = JObject.Load(reader);

            // Key and value types come from the generic dictionary interface the type is or
            // implements, read as key then value; a non-generic dictionary holds objects.
            Type dictionaryInterface = objectType.GetInterfaces().Concat(new[] { objectType }).FirstOrDefault(i => i.IsGenericType
                && (i.GetGenericTypeDefinition() == typeof(IDictionary<,>) || i.GetGenericTypeDefinition() == typeof(IReadOnlyDictionary<,>)));
            Type[] dictionaryGenericTypes = dictionaryInterface?.GetGenericArguments() ?? new[] { typeof(object), typeof(object) };
            Type keyType = dictionaryGenericTypes[0];
            Type valueType = dictionaryGenericTypes[1];

            IDictionary dictionary;

            // An interface cannot be instantiated, so a Dictionary with the same key and value
            // types is built in its place; a concrete type needs a parameterless constructor.
            if (objectType.IsInterface)
            {
                dictionary = (IDictionary) Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(keyType, valueType));
            }
            else
            {
                dictionary = (IDictionary) Activator.CreateInstance(objectType);
            }

            foreach (var pair in obj)
            {
                if (keyType == typeof(string))
                {
                    // IDictionary.Add throws on a duplicate key, so an object whose names collide
                    // after conversion fails instead of keeping the last value.
                    dictionary.Add(pair.Key, pair.Value.ToObject(valueType, serializer));
                }
                else
                {
                    // Non-string keys are parsed from the property name through the serializer, so
                    // "42" becomes 42 for an int key; a name that cannot convert throws.
                    object propertyName = JToken.FromObject(pair.Key).ToObject(keyType, serializer);
                    dictionary.Add(propertyName, pair.Value.ToObject(valueType, serializer));
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Determines whether this instance can convert the specified object type.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <returns>
        /// 	<c>true</c> if this instance can convert the specified object type; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanConvert(Type objectType)
        {
            return typeof(IDictionary).IsAssignableFrom(objectType) || objectType.GetInterfaces().Concat(new[] { objectType }).Any(i => i.IsGenericType
                && (i.GetGenericTypeDefinition() == typeof(IDictionary<,>) || i.GetGenericTypeDefinition() == typeof(IReadOnlyDictionary<,>)));
        }
    }
}
