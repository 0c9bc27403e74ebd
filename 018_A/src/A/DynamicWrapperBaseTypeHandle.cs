/*
 * Returns the runtime type handle of DynamicWrapperBase, taking no arguments.
 */
using System;
namespace A {
internal sealed class DynamicWrapperBaseTypeHandle {
internal static RuntimeTypeHandle Get() {
return(typeof(Newtonsoft.Json.Utilities.DynamicWrapperBase)).TypeHandle;
}
}
}
