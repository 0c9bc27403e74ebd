/*
 * Returns the object as a ParameterInfo, or null otherwise.
 */
using System.Reflection;
namespace A{
internal sealed class ParameterInfoTryCast {
internal static ParameterInfo TryCast(object value) {
return value as ParameterInfo;}}
}
