/*
 * Returns the object as a JTokenReader, or null for any other object.
 */
using Newtonsoft.Json.Linq;
namespace A{
internal sealed class JTokenReaderTryCast {
internal static JTokenReader TryCast(object value) {
return value as JTokenReader;}
}
}
