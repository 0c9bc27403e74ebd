/*
 * Returns the runtime type handle of ulong?, taking no arguments.
 */
using System;
namespace A{internal sealed class NullableUInt64TypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Nullable<System.UInt64>).TypeHandle;}}}
