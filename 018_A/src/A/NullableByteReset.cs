/*
 * Clears the caller's byte?, so its HasValue becomes false.
 */
namespace A{
internal sealed class NullableByteReset {
internal static void Reset(ref byte? value) {
value
=default(byte?);}
}}
