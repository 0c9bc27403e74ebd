/*
 * Converts a token to long through JToken's explicit conversion operator.
 */
using Newtonsoft.Json.Linq;
namespace A{internal sealed class JTokenToInt64 {
internal static long ToInt64(JToken token) {
return (long)token;
}}}
