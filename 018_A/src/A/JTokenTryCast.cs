/*
 * Holds an as-cast to JToken that yields null on a mismatch, and an EventInfo cast that throws on
 * one.
 */
using System.Reflection;
using Newtonsoft.Json.Linq;
namespace A{internal sealed class JTokenTryCast {
internal static JToken AsJToken(object value) {return value as JToken;}
}
internal sealed class EventInfoCast {
internal static EventInfo Cast(object value) {return (EventInfo)value;}
}
}
