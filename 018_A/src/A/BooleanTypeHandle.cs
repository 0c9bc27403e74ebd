/*
 * Returns the runtime type handle of bool, taking no arguments.
 */
using System;
namespace A{
internal sealed class BooleanTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Boolean).TypeHandle;}
}}
