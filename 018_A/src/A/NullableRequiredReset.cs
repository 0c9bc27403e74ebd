/*
 * Clears the caller's Required?, so it holds no value.
 */
using Newtonsoft.Json;
namespace A{
internal sealed class NullableRequiredReset {
internal static void Reset(ref Required? required) {
required =default(Required?);}
}
}
