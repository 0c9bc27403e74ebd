/*
 * Returns the object as IWrappedDictionary, or null when it is not one.
 */
using Newtonsoft.Json.Utilities;
namespace A{
internal sealed class WrappedDictionaryTryCast {
internal static IWrappedDictionary TryCast(object o) {
return o as IWrappedDictionary;}
}
}
