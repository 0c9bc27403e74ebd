/*
 * Returns the handle of the open generic KeyValuePair<,> struct definition.
 */
using System;
namespace A{
internal sealed class KeyValuePairTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Collections.Generic.KeyValuePair<,>).TypeHandle;}
}
}
