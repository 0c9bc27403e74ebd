/*
 * Returns the handle of the open generic DictionaryWrapper<,>, not of any closed instance.
 */
using System;
namespace A{
internal sealed class DictionaryWrapperTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(Newtonsoft.Json.Utilities.DictionaryWrapper<,>).TypeHandle;}
}
}
