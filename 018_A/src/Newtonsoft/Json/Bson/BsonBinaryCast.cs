/*
 * Casts an object to BsonBinary directly; an object of another type throws InvalidCastException.
 */
namespace Newtonsoft.Json.Bson
{
	using Newtonsoft.Json.Utilities;

	internal sealed class BsonBinaryCast
	{
		internal static BsonBinary Cast(object value)
		{
			return (BsonBinary)value;
		}

		public BsonBinaryCast()
		{
		}
	}
}
