/*
 * Casts to a reflection Module; other objects throw InvalidCastException.
 */
using System.Reflection;
namespace A{
internal sealed class ModuleCast {
internal static Module Cast(object value) {return (Module)value;}
}
}
