/*
 * Returns the runtime type handle of DBNull, taking no arguments.
 */
using System;
namespace A{
internal sealed class DBNullTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.DBNull).TypeHandle;}
}
}
