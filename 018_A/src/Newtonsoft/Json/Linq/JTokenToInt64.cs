/*
 * Converts a token to long through JToken's explicit conversion operator.
 */
namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;

	internal sealed class JTokenToInt64
	{
		internal static long Convert(JToken token)
		{
			return (long)token;
		}

		public JTokenToInt64()
		{
		}
	}
}
