/*
 * Returns the object as a non-generic IList, or null otherwise.
 */
using System.Collections;
namespace A{
internal sealed class ListTryCast {
internal static IList TryCast(object o) {
return o as IList;}}}
