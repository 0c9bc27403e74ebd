/*
 * Converts a token to byte? through JToken's explicit operator; a null token gives null.
 */
using System;
using Newtonsoft.Json.Linq;
namespace A{
internal sealed class JTokenToNullableByte {
internal static byte?Convert(JToken token) {
return (byte?)token;}}}
