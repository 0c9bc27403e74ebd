/*
 * Casts to JsonStringContract; other contract kinds throw InvalidCastException.
 */
using Newtonsoft.Json.Serialization;
namespace A{
internal sealed class JsonStringContractCast {
internal static JsonStringContract Cast(object value) {
return (JsonStringContract)value;}
}
}
