/*
 * Casts a contract to JsonISerializableContract; other contract kinds throw InvalidCastException.
 */
using Newtonsoft.Json.Serialization;
namespace A{
internal sealed class JsonISerializableContractCast {
internal static JsonISerializableContract GetJsonISerializableContract(object contract) {
return (JsonISerializableContract)contract;}
}
}
