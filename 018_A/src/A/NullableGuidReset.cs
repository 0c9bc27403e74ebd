/*
 * Clears the caller's Guid? to null rather than to Guid.Empty.
 */
using System;
namespace A {
internal sealed class NullableGuidReset {
internal static void Reset(ref System.Guid? valueType) {
valueType
= default(System.Guid?);
}
}
}
