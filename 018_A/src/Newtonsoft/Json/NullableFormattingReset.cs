/*
 * Clears the caller's nullable Formatting variable through the ref parameter, so it holds no
 * value.
 */
namespace Newtonsoft.Json
{
	using System;
	using System.Xml;
	using Newtonsoft.Json.Utilities;

	internal sealed class NullableFormattingReset
	{
		internal static void Reset(ref Nullable<Formatting> value)
		{
			value = null;
		}

		public NullableFormattingReset()
		{
		}
	}
}
