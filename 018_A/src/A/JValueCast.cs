/*
 * Casts to JValue; a container token such as a JArray throws InvalidCastException.
 */
using Newtonsoft.Json.Linq;
namespace A{internal sealed class JValueCast {
internal static JValue AsJValue(object value) {
return (JValue)value;}}}
