/*
 * Joins the string forms of three objects, with nulls becoming empty, so (1, "a", null) gives
 * "1a".
 */
namespace A{
internal sealed class ObjectTripleConcat {
internal static string StringConcat(object one, object two, object three) {
return string.Concat(one,two,three);}}
}
