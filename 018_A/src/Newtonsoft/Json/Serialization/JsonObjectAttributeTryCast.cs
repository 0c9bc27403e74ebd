/*
 * Returns the value as JsonObjectAttribute, or null for any other type, without throwing.
 */
namespace Newtonsoft.Json.Serialization
{
	using Newtonsoft.Json.Linq;
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;

	internal sealed class JsonObjectAttributeTryCast
	{
		internal static JsonObjectAttribute TryCast(object value)
		{
			return value as JsonObjectAttribute;
		}

		public JsonObjectAttributeTryCast()
		{
		}
	}
}
