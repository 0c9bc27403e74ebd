/*
 * Returns the object as a Version, or null; strings are not parsed.
 */
using System;
namespace A{
internal sealed class VersionTryCast {
internal static Version TryCast(object value) {
return value as Version;}
}
}
