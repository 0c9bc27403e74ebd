/*
 * Converts a token to int? through JToken's explicit operator; a null token gives null.
 */
using Newtonsoft.Json.Linq;
namespace A{
internal sealed class JTokenToNullableInt32 {
internal static int?Convert(JToken token) {
return (int?)token;}}}
