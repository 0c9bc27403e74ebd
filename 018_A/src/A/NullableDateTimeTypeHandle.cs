/*
 * Returns the runtime type handle of DateTime?, taking no arguments.
 */
using System;
namespace A{
internal sealed class NullableDateTimeTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Nullable<System.DateTime>).TypeHandle;}
}
}
