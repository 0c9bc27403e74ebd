/*
 * Casts to BsonRegex; an object of any other type throws InvalidCastException.
 */
namespace Newtonsoft.Json.Bson
{
	using Newtonsoft.Json.Utilities;

	internal sealed class BsonRegexCast
	{
		internal static BsonRegex Cast(object value)
		{
			return (BsonRegex)value;
		}

		public BsonRegexCast()
		{
		}
	}
}
