/*
 * Converts a token to a nullable float through JToken's explicit conversion operator.
 */
namespace Newtonsoft.Json.Linq
{
	using System;
	using Newtonsoft.Json.Utilities;

	internal sealed class JTokenToNullableSingle
	{
		internal static Nullable<float> Convert(JToken token)
		{
			return (Nullable<float>)token;
		}

		public JTokenToNullableSingle()
		{
		}
	}
}
