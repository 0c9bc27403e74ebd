/*
 * Returns the object as an Enum, or null; boxed enum values qualify.
 */
using System;
namespace A{
internal sealed class EnumTryCast {
internal static Enum TryCast(object value) {
return value as Enum;}
}
}
