/*
 * Returns the argument as JsonSerializerInternalBase, or null; subclasses also match.
 */
using Newtonsoft.Json.Serialization;
namespace A{
internal sealed class JsonSerializerInternalBaseTryCast {
internal static JsonSerializerInternalBase TryCast(object arg) {
return arg as JsonSerializerInternalBase;}
}
}
