/*
 * Returns the object as IWrappedCollection, or null when it is not one.
 */
using Newtonsoft.Json.Utilities;
namespace A{
internal sealed class WrappedCollectionTryCast {
internal static IWrappedCollection TryCast(object o) {
return o as IWrappedCollection;}
}
}
