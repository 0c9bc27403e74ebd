using Newtonsoft.Json.Linq;
namespace A{internal sealed class JObjectTryCast {internal static JObject TryCast(object value) {return value as JObject;
}}}
