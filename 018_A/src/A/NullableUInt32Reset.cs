/*
 * Clears the caller's uint?, so its HasValue becomes false.
 */
namespace A{
internal sealed class NullableUInt32Reset {
internal static void Reset(ref uint? value) {
value=default(uint?);}
}
}
