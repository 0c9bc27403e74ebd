/*
 * Returns the runtime type handle of TypeConverter, and casts objects to TraceListener, throwing
 * InvalidCastException on a mismatch.
 */
using System;
using System.Diagnostics;
namespace A{
internal sealed class TypeConverterTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.ComponentModel.TypeConverter).TypeHandle;}
}
internal sealed class TraceListenerCast {
internal static TraceListener Cast(object value) {
return (TraceListener)value;}
}
}
