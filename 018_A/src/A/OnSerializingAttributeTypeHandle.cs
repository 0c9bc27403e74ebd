/*
 * Returns the runtime type handle of OnSerializingAttribute, taking no arguments.
 */
using System;
namespace A{
internal sealed class OnSerializingAttributeTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Runtime.Serialization.OnSerializingAttribute).TypeHandle;}
}
}
