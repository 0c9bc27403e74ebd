/*
 * Casts to IXmlElement; objects that do not implement it throw InvalidCastException.
 */
using Newtonsoft.Json.Converters;
namespace A{
internal sealed class XmlElementCast {
internal static IXmlElement Cast(object value) {
return (IXmlElement)value;}}
}
