/*
 * Converts a token to short? through JToken's explicit operator; a null token gives null.
 */
using Newtonsoft.Json.Linq;
namespace A{
internal sealed class JTokenToNullableInt16 {
internal static short?Convert(JToken token) {
return (short?)token;}}}
