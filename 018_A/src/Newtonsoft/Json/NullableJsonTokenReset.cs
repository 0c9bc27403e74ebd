/*
 * Clears the caller's nullable JsonToken variable through the ref parameter.
 */
namespace Newtonsoft.Json
{
	using System;
	using Newtonsoft.Json.Utilities;

	internal sealed class NullableJsonTokenReset
	{
		internal static void Reset(ref Nullable<JsonToken> value)
		{
			value = null;
		}

		public NullableJsonTokenReset()
		{
		}
	}
}
