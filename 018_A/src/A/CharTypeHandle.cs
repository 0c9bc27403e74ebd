/*
 * Returns the runtime type handle of char, taking no arguments.
 */
using System;
namespace A{
internal sealed class CharTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Char).TypeHandle;}
}}
