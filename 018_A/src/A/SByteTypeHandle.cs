/*
 * Returns the runtime type handle of sbyte, taking no arguments.
 */
using System;
namespace A{
internal sealed class SByteTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.SByte).TypeHandle;}
}
}
