/*
 * Clears the caller's JsonSchemaType?, so it holds no value.
 */
using Newtonsoft.Json.Schema;
namespace A{
internal sealed class NullableJsonSchemaTypeReset {
internal static void Reset(ref JsonSchemaType? valueType) {
valueType=default(JsonSchemaType?);}}
}
