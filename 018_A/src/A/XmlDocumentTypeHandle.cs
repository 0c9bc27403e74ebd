/*
 * Returns the runtime type handle of XmlDocument, taking no arguments.
 */
using System;
namespace A{
internal sealed class XmlDocumentTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Xml.XmlDocument).TypeHandle;
}
}
}
