/*
 * Returns the argument as a JsonSerializerProxy, or null when it is not one.
 */
using Newtonsoft.Json.Serialization;
namespace A{
internal sealed class JsonSerializerProxyTryCast {
internal static JsonSerializerProxy TryCast(object arg) {
return arg as JsonSerializerProxy;}}}
