/*
 * Converts a token to double? through JToken's explicit operator; a null token gives null.
 */
using Newtonsoft.Json.Linq;
namespace A{
internal sealed class JTokenToNullableDouble {
internal static double?Convert(JToken token) {
return (double?)token;}}}
