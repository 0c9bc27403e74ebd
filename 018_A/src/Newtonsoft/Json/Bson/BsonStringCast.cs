/*
 * Casts an object to BsonString; an object of another type throws InvalidCastException.
 */
namespace Newtonsoft.Json.Bson
{
	using Newtonsoft.Json.Utilities;

	internal sealed class BsonStringCast
	{
		internal static BsonString Cast(object value)
		{
			return (BsonString)value;
		}

		public BsonStringCast()
		{
		}
	}
}
