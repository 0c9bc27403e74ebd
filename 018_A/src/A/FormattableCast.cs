/*
 * Casts to IFormattable; unlike FormattableTryCast, a mismatch throws InvalidCastException.
 */
using System;
namespace A{
internal sealed class FormattableCast {
internal static IFormattable Cast(object value) {
return (IFormattable)value;}
}
}
