/*
 * Converts a token to short through JToken's explicit conversion operator.
 */
using Newtonsoft.Json.Linq;
namespace A{internal sealed class JTokenToInt16 {
internal static short ToInt16(JToken token) {
return (short)token;
}}}
