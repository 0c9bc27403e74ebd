using Newtonsoft.Json.Bson;
namespace A{internal sealed class BsonWriterTryCast {internal static BsonWriter TryCast(object value) {return value as BsonWriter;
}}}
