/*
 * Compares with Uri's == operator: two nulls are equal, a single null is unequal.
 */
using System;
namespace A {
internal sealed class UriEquality {
internal static bool Evaluate(Uri uri0,Uri uri1) {
return uri0==uri1;
}
}
}
