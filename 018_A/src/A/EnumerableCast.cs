/*
 * Casts to IEnumerable; strings and arrays qualify, and other objects throw InvalidCastException.
 */
using System.Collections;
namespace A{
internal sealed class EnumerableCast {
internal static IEnumerable Cast(object value) {
return (IEnumerable)value;}
}
}
