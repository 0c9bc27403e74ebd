using System;
using Newtonsoft.Json.Linq;
namespace A{internal sealed class JTokenTypeHandle {internal static RuntimeTypeHandle Get() {return typeof(JToken).TypeHandle;}
}}
