/*
 * Casts to XmlDocument; other node kinds throw InvalidCastException.
 */
using System.Xml;
namespace A{
internal sealed class XmlDocumentCast {
internal static XmlDocument Cast(object value) {
return (XmlDocument)value;}
}
}
