/*
 * Clears the caller's DateTime?, so its HasValue becomes false.
 */
using System;
namespace A{
internal sealed class NullableDateTimeReset {
internal static void Reset(ref DateTime? valueType) {
valueType =default(DateTime?);}
}
}
