/*
 * Casts to BsonBinary; null passes through, and any other type throws InvalidCastException.
 */
using Newtonsoft.Json.Bson;
namespace A{
internal sealed class BsonBinaryCast {
internal static BsonBinary Cast(object value) {
return (BsonBinary)value;}
}
}
