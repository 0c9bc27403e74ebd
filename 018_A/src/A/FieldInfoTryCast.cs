/*
 * Returns the object as a FieldInfo, or null for any other object.
 */
using System.Reflection;
namespace A{
internal sealed class FieldInfoTryCast {
internal static FieldInfo TryCast(object value) {
return value as FieldInfo;}}
}
