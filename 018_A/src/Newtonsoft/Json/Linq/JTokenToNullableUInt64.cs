/*
 * Converts a token to a nullable ulong through JToken's explicit conversion operator.
 */
namespace Newtonsoft.Json.Linq
{
	using System;
	using Newtonsoft.Json.Utilities;

	internal sealed class JTokenToNullableUInt64
	{
		internal static Nullable<ulong> Convert(JToken token)
		{
			return (Nullable<ulong>)token;
		}

		public JTokenToNullableUInt64()
		{
		}
	}
}
