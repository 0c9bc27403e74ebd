/*
 * Casts to JsonConverter; a non-null value that is not a converter throws InvalidCastException.
 */
namespace Newtonsoft.Json.Serialization
{
	using Newtonsoft.Json.Linq;
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;

	internal sealed class JsonConverterCast
	{
		internal static JsonConverter Cast(object value)
		{
			return (JsonConverter)value;
		}

		public JsonConverterCast()
		{
		}
	}
}
