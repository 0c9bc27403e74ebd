/*
 * Returns the runtime type handle of the ISerializable interface.
 */
using System;
namespace A{
internal sealed class SerializableTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Runtime.Serialization.ISerializable).TypeHandle;}
}
}
