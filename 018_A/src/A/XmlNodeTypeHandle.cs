/*
 * Returns the runtime type handle of the base XmlNode class.
 */
using System;
namespace A{
internal sealed class XmlNodeTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Xml.XmlNode).TypeHandle;}
}
}
