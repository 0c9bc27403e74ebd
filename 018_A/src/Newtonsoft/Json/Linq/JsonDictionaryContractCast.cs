/*
 * Casts to JsonDictionaryContract; a non-null value of another contract type throws
 * InvalidCastException.
 */
namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json.Serialization;

	internal sealed class JsonDictionaryContractCast
	{
		internal static JsonDictionaryContract Cast(object value)
		{
			return (JsonDictionaryContract)value;
		}

		public JsonDictionaryContractCast()
		{
		}
	}
}
