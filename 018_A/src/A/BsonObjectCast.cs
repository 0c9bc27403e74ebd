using Newtonsoft.Json.Bson;
namespace A{internal sealed class BsonObjectCast {internal static BsonObject Cast(object value) {return (BsonObject)value;
}}}
