/*
 * Returns the object as an Array, or null when it is not one.
 */
using System;
namespace A{
internal sealed class ArrayTryCast {
internal static Array TryCast(object value) {
return value as Array;}
}
}
