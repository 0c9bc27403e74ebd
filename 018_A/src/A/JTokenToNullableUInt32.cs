/*
 * Converts a token to uint? through JToken's explicit operator; a null token gives null.
 */
using System;
using Newtonsoft.Json.Linq;
namespace A{
internal sealed class JTokenToNullableUInt32 {
internal static uint?Convert(JToken token) {
return (uint?)token;}}}
