/*
 * Converts a token to ulong through JToken's explicit conversion operator.
 */
namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;

	internal sealed class JTokenToUInt64
	{
		internal static ulong Convert(JToken token)
		{
			return (ulong)token;
		}

		public JTokenToUInt64()
		{
		}
	}
}
