/*
 * Returns the object as a JsonPrimitiveContract, or null otherwise.
 */
using Newtonsoft.Json.Serialization;
namespace A{
internal sealed class JsonPrimitiveContractTryCast {
internal static JsonPrimitiveContract TryCast(object value) {
return value as JsonPrimitiveContract;}
}
}
