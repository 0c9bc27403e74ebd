/*
 * Returns the object as a string, or null; no ToString conversion takes place.
 */
namespace A{
internal sealed class StringTryCast {
internal static string TryCast(object value) {
return value as string;}
}
}
