/*
 * Returns the runtime type handle of OnErrorAttribute, taking no arguments.
 */
using System;
namespace A{
internal sealed class OnErrorAttributeTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(Newtonsoft.Json.Serialization.OnErrorAttribute).TypeHandle;}
}
}
