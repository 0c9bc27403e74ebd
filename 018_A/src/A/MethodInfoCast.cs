/*
 * Casts to MethodInfo; a ConstructorInfo or FieldInfo throws InvalidCastException.
 */
using System.Reflection;
namespace A{
internal sealed class MethodInfoCast {
internal static MethodInfo Cast(object value) {
return (MethodInfo)value;}
}
}
