/*
 * Returns the runtime type handle of Guid?, taking no arguments.
 */
using System;
namespace A{
internal sealed class NullableGuidTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Nullable<System.Guid>).TypeHandle;
}
}
}
