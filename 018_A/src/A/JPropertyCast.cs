/*
 * Casts to JProperty; null passes through, and other types throw InvalidCastException.
 */
using Newtonsoft.Json.Linq;
namespace A{
internal sealed class JPropertyCast {
internal static JProperty Cast(object value) {
return (JProperty)value;}
}
}
