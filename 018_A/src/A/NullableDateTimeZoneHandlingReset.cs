/*
 * Clears the caller's DateTimeZoneHandling?, so it holds no value.
 */
using Newtonsoft.Json;
namespace A{
internal sealed class NullableDateTimeZoneHandlingReset {
internal static void Reset(ref DateTimeZoneHandling? valueType) {
valueType
=default(DateTimeZoneHandling?);}
}
}
