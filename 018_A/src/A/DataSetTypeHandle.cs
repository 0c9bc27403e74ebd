/*
 * Returns the runtime type handle of System.Data.DataSet, taking no arguments.
 */
using System;
namespace A{
internal sealed class DataSetTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Data.DataSet).TypeHandle;}
}
}
