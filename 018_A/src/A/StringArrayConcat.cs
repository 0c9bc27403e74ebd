/*
 * Joins the strings in order, with null elements counting as empty; a null array throws
 * ArgumentNullException.
 */
namespace A{
internal sealed class StringArrayConcat {
internal static string StringConcat(string[] strings) {
return string.Concat(strings);}}}
