/*
 * Casts to JArray; a JObject or any other token throws InvalidCastException.
 */
using Newtonsoft.Json.Linq;
namespace A{
internal sealed class JArrayCast {
internal static JArray Cast(object value) {
return (JArray)value;}
}
}
