/*
 * Casts to byte[]; null stays null, and any other type throws InvalidCastException.
 */
namespace A{
internal sealed class ByteArrayCast {
internal static byte[] ToByteArray(object value) {
return ((byte[])value);}
}
}
