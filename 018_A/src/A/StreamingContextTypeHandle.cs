/*
 * Returns the runtime type handle of the StreamingContext struct.
 */
using System;
namespace A{
internal sealed class StreamingContextTypeHandle {
internal static RuntimeTypeHandle Get() {
return typeof(System.Runtime.Serialization.StreamingContext).TypeHandle;}
}
}
