/*
 * Returns the object as a Uri, or null; strings are not parsed.
 */
using System;
namespace A{
internal sealed class UriTryCast {
internal static Uri TryCast(object value) {
return value as Uri;}
}
}
