/*
 * Returns the runtime type handle of bool?, which is distinct from the handle of plain bool.
 */
using System;
namespace A {
internal sealed class NullableBooleanTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Nullable<System.Boolean>).TypeHandle;}
}
}
