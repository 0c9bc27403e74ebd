/*
 * Joins four strings in order, treating any null as empty.
 */
namespace A{
internal sealed class StringQuadConcat {
internal static string Concat(string  first , string second , string third , string fourth ) {
return first+second + third + fourth;}
}
}
