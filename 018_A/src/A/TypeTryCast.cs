/*
 * Returns the object as a Type, or null otherwise.
 */
using System;
namespace A{
internal sealed class TypeTryCast {
internal static Type TryCast(object value) {
return value as Type;}}}
