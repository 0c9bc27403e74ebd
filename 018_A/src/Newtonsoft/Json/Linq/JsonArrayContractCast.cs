/*
 * Casts to JsonArrayContract; a non-null value of another contract type throws
 * InvalidCastException.
 */
namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json.Serialization;

	internal sealed class JsonArrayContractCast
	{
		internal static JsonArrayContract Cast(object value)
		{
			return (JsonArrayContract)value;
		}

		public JsonArrayContractCast()
		{
		}
	}
}
