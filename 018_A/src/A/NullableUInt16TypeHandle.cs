/*
 * Returns the runtime type handle of ushort?, taking no arguments.
 */
using System;
namespace A{
internal sealed class NullableUInt16TypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Nullable<System.UInt16>).TypeHandle;}
}}
