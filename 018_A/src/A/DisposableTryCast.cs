/*
 * Returns the object as IDisposable, or null when it does not implement it.
 */
using System;
namespace A{
internal sealed class DisposableTryCast{
internal static IDisposable ToIDisposable(object value) {
return value as IDisposable;}
}
}
