/*
 * Returns the object as a PropertyInfo, or null otherwise.
 */
using System.Reflection;
namespace A{
internal sealed class PropertyInfoTryCast {
internal static PropertyInfo TryCast(object value) {
return value as PropertyInfo;}
}
}
