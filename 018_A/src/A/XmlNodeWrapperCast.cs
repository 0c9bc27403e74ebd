/*
 * Casts to XmlNodeWrapper; other objects throw InvalidCastException.
 */
using Newtonsoft.Json.Converters;
namespace A{
internal sealed class XmlNodeWrapperCast {
internal static XmlNodeWrapper Cast(object value) {
return (XmlNodeWrapper)value;}}
}
