/*
 * Returns the runtime type handle of JsonExtensionDataAttribute, taking no arguments.
 */
using System;
namespace A{
internal sealed class JsonExtensionDataAttributeTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(Newtonsoft.Json.JsonExtensionDataAttribute).TypeHandle;}
}
}
