/*
 * Clears the caller's nullable ReferenceLoopHandling through the ref parameter, so HasValue is
 * false afterwards.
 */
namespace Newtonsoft.Json.Linq
{
	using System;
	using Newtonsoft.Json.Utilities;

	internal sealed class NullableReferenceLoopHandlingReset
	{
		internal static void Reset(ref Nullable<ReferenceLoopHandling> value)
		{
			value = null; // default
		}

		public NullableReferenceLoopHandlingReset()
		{
		}
	}
}
