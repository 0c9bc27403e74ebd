/*
 * Returns the object as a JConstructor, or null when it is another token.
 */
using Newtonsoft.Json.Linq;
namespace A{
internal sealed class JConstructorTryCast {
internal static JConstructor TryCast(object value) {
return value as JConstructor;}
}
}
