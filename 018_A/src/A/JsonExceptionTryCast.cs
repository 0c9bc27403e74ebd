/*
 * Returns the object as a JsonException, or null; derived exceptions also match.
 */
using Newtonsoft.Json;
namespace A{internal sealed class JsonExceptionTryCast{
internal static JsonException TryCast(object value) {
return value as JsonException;}
}
}
