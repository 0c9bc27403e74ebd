/*
 * Returns the object as IFormattable, or null instead of throwing.
 */
using System;
namespace A{
internal sealed class FormattableTryCast {
internal static IFormattable TryCast(object value) {
return value as IFormattable;}
}
}
