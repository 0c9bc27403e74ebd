using Newtonsoft.Json;
namespace A{internal sealed class NullableJsonTokenReset {internal static void Reset(ref JsonToken? re) {re=default(JsonToken?);}
}}
