/*
 * Returns the runtime type handle of the IFormattable interface.
 */
using System;
namespace A{
internal sealed class FormattableTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.IFormattable).TypeHandle;}
}
}
