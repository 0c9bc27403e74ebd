/*
 * Overwrites the caller's Guid with its default value, Guid.Empty.
 */
using System;
namespace A{
internal sealed class GuidReset {
internal static void Reset(ref Guid value) {value
=default(Guid);}
}
}
