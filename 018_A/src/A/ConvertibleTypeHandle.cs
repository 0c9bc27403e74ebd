/*
 * Returns the runtime type handle of the IConvertible interface itself.
 */
using System;
namespace A{
internal sealed class ConvertibleTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.IConvertible).TypeHandle;
}
}
}
