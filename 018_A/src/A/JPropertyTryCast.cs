/*
 * Returns the object as a JProperty, or null when it is not one.
 */
using Newtonsoft.Json.Linq;
namespace A{
internal sealed class JPropertyTryCast {
internal static JProperty AsJProperty(object value) {
return value as JProperty;}
}
}
