/*
 * Casts to JToken; null passes through, and other objects throw InvalidCastException.
 */
using Newtonsoft.Json.Linq;
namespace A{internal sealed class JTokenCast {
internal static JToken ToJToken(object value) {return (JToken)value;}
}
}
