/*
 * Returns the runtime type handle of byte?, which is distinct from the handle of plain byte.
 */
using System;
namespace A {
internal sealed class NullableByteTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Nullable<System.Byte>).TypeHandle;}}
}
