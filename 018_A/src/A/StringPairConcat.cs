/*
 * Appends string2 to string1, with a null counting as empty, so null + "a" gives "a".
 */
namespace A{
internal sealed class StringPairConcat {
internal static string Concat(string string1, string string2) {
return string1+string2;}}
}
