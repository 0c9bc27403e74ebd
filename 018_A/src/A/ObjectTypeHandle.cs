/*
 * Returns the runtime type handle of System.Object, and casts objects to IList<JToken>, throwing
 * InvalidCastException on a mismatch.
 */
using System;
using Newtonsoft.Json.Linq;
namespace A{
internal sealed class ObjectTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Object).TypeHandle;}
}
internal sealed class JTokenListCast {
internal static System.Collections.Generic.IList<JToken> Cast(object value) {
return (System.Collections.Generic.IList<JToken>)value;
}
}
}
