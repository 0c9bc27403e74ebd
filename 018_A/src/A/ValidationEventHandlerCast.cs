/*
 * Casts to a ValidationEventHandler delegate; other objects throw InvalidCastException.
 */
using System;
using Newtonsoft.Json.Schema;
namespace A{
internal sealed class ValidationEventHandlerCast {
internal static ValidationEventHandler Cast(Object Value) {
return (ValidationEventHandler)Value;}
}
}
