/*
 * Returns the runtime type handle of the non-generic IEnumerable interface.
 */
using System;
namespace A{
internal sealed class EnumerableTypeHandle{
internal static RuntimeTypeHandle Get() {
return typeof(System.Collections.IEnumerable).TypeHandle;
}
}
}
