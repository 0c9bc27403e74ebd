namespace Newtonsoft.Json.Utilities
{
	using System;
	using System.Data.SqlTypes;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class ITI
	{
		/// <summary>
		/// Null means no TimeSpan has been set.
		/// </summary>
		internal static void I(ref Nullable<TimeSpan> value)
		{
			value = null; // default
		}

		public ITI()
		{
		}
	}
}
