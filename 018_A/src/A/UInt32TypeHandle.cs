/*
 * Returns the runtime type handle of uint, taking no arguments.
 */
using System;
namespace A{
internal sealed class UInt32TypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.UInt32).TypeHandle;}
}
}
