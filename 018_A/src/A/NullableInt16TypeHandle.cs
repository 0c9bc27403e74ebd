/*
 * Returns the runtime type handle of short?, taking no arguments.
 */
using System;
namespace A{
internal sealed class NullableInt16TypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Nullable<System.Int16>).TypeHandle;}
}
}
