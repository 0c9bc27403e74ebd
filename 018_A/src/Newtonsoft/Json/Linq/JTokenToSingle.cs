/*
 * Converts a token to float through JToken's explicit conversion operator.
 */
namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;

	internal sealed class JTokenToSingle
	{
		internal static float Convert(JToken token)
		{
			return (float)token;
		}

		public JTokenToSingle()
		{
		}
	}
}
