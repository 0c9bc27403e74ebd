/*
 * Returns the runtime type handle of void, and casts objects to PropertyChangedEventHandler,
 * throwing InvalidCastException on a mismatch.
 */
using System;
using System.ComponentModel;
namespace A{
internal sealed class VoidTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(void)
.TypeHandle;
}
}
internal sealed class PropertyChangedEventHandlerCast {
internal static PropertyChangedEventHandler Cast(object value) {
return (PropertyChangedEventHandler)value;
}
}
}
