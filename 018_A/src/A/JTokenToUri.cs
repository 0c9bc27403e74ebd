/*
 * Converts a token to Uri through JToken's explicit conversion operator.
 */
using System;
using Newtonsoft.Json.Linq;
namespace A{
internal sealed class JTokenToUri {
internal static Uri Convert(JToken v) {
return(Uri)v;}
}
}
