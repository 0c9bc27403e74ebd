/*
 * Casts objects to Uri, throwing on a mismatch, and returns the runtime type handle of
 * FlagsAttribute.
 */
using System;
namespace A{
internal sealed class UriCast {
internal static Uri Cast(object arg) {return (Uri)arg;}
}
internal sealed class FlagsAttributeTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.FlagsAttribute).TypeHandle;}
}
}
