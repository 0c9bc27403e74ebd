/*
 * Allocates string arrays and JsonSchemaModel arrays with every slot null; a negative size throws
 * OverflowException.
 */
using Newtonsoft.Json.Schema;
namespace A{
internal sealed class StringArrayFactory {
internal static string[] Create(int size) {
return new string[size];}
}
internal sealed class JsonSchemaModelArrayFactory {
internal static JsonSchemaModel[] Create(int size) {
return new JsonSchemaModel[size];}
}
}
