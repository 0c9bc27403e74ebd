/*
 * Returns the handle of the open generic List<>, not of any closed List<T>.
 */
using System;
namespace A{
internal sealed class GenericListTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Collections.Generic.List<>).TypeHandle;
}
}
}
