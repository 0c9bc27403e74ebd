/*
 * Returns the value as JsonDictionaryAttribute, or null when it is any other type.
 */
namespace Newtonsoft.Json.Serialization
{
	using Newtonsoft.Json.Linq;
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;

	internal sealed class JsonDictionaryAttributeTryCast
	{
		internal static JsonDictionaryAttribute TryCast(object value)
		{
			return value as JsonDictionaryAttribute;
		}

		public JsonDictionaryAttributeTryCast()
		{
		}
	}
}
