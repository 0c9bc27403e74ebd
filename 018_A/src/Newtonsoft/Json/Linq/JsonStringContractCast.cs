/*
 * Casts to JsonStringContract; a non-null value of another contract type throws
 * InvalidCastException.
 */
namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json.Serialization;

	internal sealed class JsonStringContractCast
	{
		internal static JsonStringContract Cast(object value)
		{
			return (JsonStringContract)value;
		}

		public JsonStringContractCast()
		{
		}
	}
}
