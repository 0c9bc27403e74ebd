/*
 * Converts a token to TimeSpan? through JToken's explicit operator; a null token gives null.
 */
using Newtonsoft.Json.Linq;
using System;
namespace A{
internal sealed class JTokenToNullableTimeSpan {
internal static TimeSpan?Convert(JToken token) {
return (TimeSpan?)token;}}}
