/*
 * Returns the value as JToken, or null for any other type.
 */
namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;

	internal sealed class JTokenTryCast
	{
		internal static JToken TryCast(object value)
		{
			return value as JToken;
		}

		public JTokenTryCast()
		{
		}
	}
}
