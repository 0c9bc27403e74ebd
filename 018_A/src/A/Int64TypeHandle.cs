/*
 * Returns the runtime type handle of long (Int64), taking no arguments.
 */
using System;
namespace A{
internal sealed class Int64TypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Int64).TypeHandle;}
}
}
