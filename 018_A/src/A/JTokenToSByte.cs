/*
 * Converts a token to sbyte through JToken's explicit conversion operator.
 */
using Newtonsoft.Json.Linq;
namespace A{
internal sealed class JTokenToSByte {
internal static sbyte ToSByte(JToken token) {
return (sbyte)token;}}}
