/*
 * Returns the object as a ComponentConverter, or null when it is any other type.
 */
using System.ComponentModel;
namespace A{
internal sealed class ComponentConverterTryCast {
internal static ComponentConverter TryCast(object value) {
return value as ComponentConverter;}
}}
