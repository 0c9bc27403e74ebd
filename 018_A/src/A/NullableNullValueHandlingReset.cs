/*
 * Clears the caller's NullValueHandling?, so it holds no value.
 */
using Newtonsoft.Json;
namespace A{
internal sealed class NullableNullValueHandlingReset {
internal static void Reset(ref NullValueHandling? valueType) {
valueType=default(NullValueHandling?);}
}
}
