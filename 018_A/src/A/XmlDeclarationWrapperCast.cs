/*
 * Casts to IXmlDeclaration; objects that do not implement it throw InvalidCastException.
 */
using Newtonsoft.Json.Converters;
namespace A{
internal sealed class XmlDeclarationWrapperCast {
internal static IXmlDeclaration Cast(object value) {
return (IXmlDeclaration)value;}
}
}
