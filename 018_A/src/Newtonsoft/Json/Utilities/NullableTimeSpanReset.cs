/*
 * Clears the caller's nullable TimeSpan through the ref parameter, leaving it without a value
 * rather than at TimeSpan.Zero.
 */
namespace Newtonsoft.Json.Utilities
{
	using System;
	using System.Data.SqlTypes;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class NullableTimeSpanReset
	{
		internal static void Reset(ref Nullable<TimeSpan> value)
		{
			value = null; // default
		}

		public NullableTimeSpanReset()
		{
		}
	}
}
