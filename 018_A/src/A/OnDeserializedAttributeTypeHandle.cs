/*
 * Returns the runtime type handle of OnDeserializedAttribute, taking no arguments.
 */
using System;
namespace A{
internal sealed class OnDeserializedAttributeTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Runtime.Serialization.OnDeserializedAttribute).TypeHandle;}
}
}
