/*
 * Casts to XmlDeclaration; other node kinds throw InvalidCastException.
 */
using System.Xml;
namespace A{
internal sealed class XmlDeclarationCast {
internal static XmlDeclaration Cast(object value) {
return (XmlDeclaration)value;}
}
}
