/*
 * Returns the runtime type handle of System.Data.DataTable, taking no arguments.
 */
using System;
namespace A{
internal sealed class DataTableTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Data.DataTable).TypeHandle;
}
}
}
