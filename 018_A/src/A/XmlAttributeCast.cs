/*
 * Casts to XmlAttribute; other node kinds throw InvalidCastException.
 */
using System.Xml;
namespace A{
internal sealed class XmlAttributeCast {
internal static XmlAttribute Cast(object value) {
return (XmlAttribute)value;}
}
}
