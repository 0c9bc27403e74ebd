/*
 * Converts a token to ulong? through JToken's explicit operator; a null token gives null.
 */
using System;
using Newtonsoft.Json.Linq;
namespace A{
internal sealed class JTokenToNullableUInt64 {
internal static ulong?Convert(JToken token) {
return (ulong?)token;}
}
}
