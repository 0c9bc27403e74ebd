/*
 * Flattens a Windows.Data.Json object tree into one dictionary keyed by leaf property name. It
 * recurses into nested objects and keeps arrays whole.
 */
using System;
using System.Collections.Generic;
using Windows.ApplicationModel.Background;

namespace FenneTor.JsonUtility
{
    public sealed class JsonFlattener
    {
        public static IDictionary<string, Windows.Data.Json.IJsonValue> ObjectToJson(Windows.Data.Json.JsonObject jObj, IDictionary<string, Windows.Data.Json.IJsonValue> result)
        {
            foreach (var key in jObj.Keys)
            {
                // A nested object adds only its own leaves, and its key is never added.
                if (jObj[key].ValueType == Windows.Data.Json.JsonValueType.Object)
                {
                    ObjectToJson(jObj[key].GetObject(), result);
                }
                else if (jObj[key].ValueType == Windows.Data.Json.JsonValueType.Array)
                {
                    // Arrays are stored without flattening. The first value stored under a name
                    // wins, so {"a":{"id":1},"id":2} keeps only one id.
                    if (!result.ContainsKey(key))
                    {
                        result.Add(key, jObj[key]);
                    }
                }
                else if(jObj[key].ValueType != Windows.Data.Json.JsonValueType.Null)
                {
                    if (!result.ContainsKey(key))
                    {
                        result.Add(key, jObj[key]);
                    }
                }
            }
            // Returns the caller's dictionary, filled in place.
            return result;
        }
    }
}
