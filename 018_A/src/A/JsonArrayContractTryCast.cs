/*
 * Returns the object as a JsonArrayContract, or null otherwise.
 */
using Newtonsoft.Json.Serialization;
namespace A{
internal sealed class JsonArrayContractTryCast {
internal static JsonArrayContract TryCast(object value) {
return value as JsonArrayContract;}
}
}
