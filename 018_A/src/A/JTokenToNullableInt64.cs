/*
 * Converts a token to long? through JToken's explicit operator; a null token gives null.
 */
using System;
using Newtonsoft.Json.Linq;
namespace A{
internal sealed class JTokenToNullableInt64 {
internal static long?Convert(JToken token) {
return (long?)token;}
}
}
