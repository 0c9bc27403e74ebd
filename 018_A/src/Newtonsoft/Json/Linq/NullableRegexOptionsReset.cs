/*
 * Clears the caller's nullable RegexOptions through the ref parameter, leaving it without a value.
 */
namespace Newtonsoft.Json.Linq
{
	using System;
	using Newtonsoft.Json.Utilities;
	using System.Text.RegularExpressions;

	internal sealed class NullableRegexOptionsReset
	{
		internal static void Reset(ref Nullable<RegexOptions> value)
		{
			value = null; // default
		}

		public NullableRegexOptionsReset()
		{
		}
	}
}
