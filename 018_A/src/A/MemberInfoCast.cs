/*
 * Casts to MemberInfo; Type, FieldInfo and other member kinds all qualify.
 */
using System.Reflection;
namespace A{
internal sealed class MemberInfoCast {
internal static MemberInfo Cast(object value) {
return (MemberInfo)value;}
}
}
