namespace Newtonsoft.Json.Linq
{
	using System;
	using Newtonsoft.Json.Utilities;

	internal sealed class IDJ
	{
		/// <summary>
		/// Null means no loop handling has been set.
		/// </summary>
		internal static void I(ref Nullable<ReferenceLoopHandling> value)
		{
			value = null; // default
		}

		public IDJ()
		{
		}
	}
}
