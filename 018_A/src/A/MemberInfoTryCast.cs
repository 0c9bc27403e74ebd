/*
 * Returns the object as a MemberInfo, or null instead of throwing.
 */
using System.Reflection;
namespace A{
internal sealed class MemberInfoTryCast {
internal static MemberInfo TryCast(object value) {
return value as MemberInfo;}
}
}
