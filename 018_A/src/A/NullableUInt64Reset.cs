/*
 * Clears the caller's ulong?, so its HasValue becomes false.
 */
namespace A{internal sealed class NullableUInt64Reset {
internal static void Reset(ref ulong? value) {
value
=default(ulong?);}}}
