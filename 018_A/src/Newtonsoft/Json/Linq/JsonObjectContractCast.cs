/*
 * Casts to JsonObjectContract; a non-null value of another contract type throws
 * InvalidCastException.
 */
namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json.Serialization;

	internal sealed class JsonObjectContractCast
	{
		internal static JsonObjectContract Cast(object value)
		{
			return (JsonObjectContract)value;
		}

		public JsonObjectContractCast()
		{
		}
	}
}
