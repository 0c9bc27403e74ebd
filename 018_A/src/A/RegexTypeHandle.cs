/*
 * Returns the runtime type handle of Regex, taking no arguments.
 */
using System;
namespace A{
internal sealed class RegexTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Text.RegularExpressions.Regex).TypeHandle;}
}
}
