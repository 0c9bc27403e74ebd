/*
 * Converts a token to a nullable long through JToken's explicit conversion operator.
 */
namespace Newtonsoft.Json.Linq
{
	using System;
	using Newtonsoft.Json.Utilities;

	internal sealed class JTokenToNullableInt64
	{
		internal static Nullable<long> Convert(JToken token)
		{
			return (Nullable<long>)token;
		}

		public JTokenToNullableInt64()
		{
		}
	}
}
