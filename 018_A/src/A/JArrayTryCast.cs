/*
 * Returns the object as a JArray, or null instead of throwing.
 */
using Newtonsoft.Json.Linq;
namespace A{internal sealed class JArrayTryCast {
internal static JArray TryCast(object value) {
return value as JArray;}
}}
