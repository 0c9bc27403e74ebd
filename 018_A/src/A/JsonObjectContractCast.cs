/*
 * Casts a contract to JsonObjectContract; other contract kinds throw InvalidCastException.
 */
using Newtonsoft.Json.Serialization;
namespace A{
internal sealed class JsonObjectContractCast {
internal static JsonObjectContract GetJsonObjectContract(object contract) {
return (JsonObjectContract)contract;}}
}
