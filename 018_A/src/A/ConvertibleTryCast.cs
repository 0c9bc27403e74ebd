/*
 * Returns the object as IConvertible, or null; strings and boxed primitives qualify.
 */
using System;
namespace A{internal sealed class ConvertibleTryCast{
internal static IConvertible TryCast(object value) {
return value as IConvertible;}
}
}
