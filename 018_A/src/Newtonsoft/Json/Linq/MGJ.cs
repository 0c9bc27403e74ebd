namespace Newtonsoft.Json.Linq
{
	using System;
	using Newtonsoft.Json.Utilities;
	using System.Text.RegularExpressions;

	internal sealed class MGJ
	{
		/// <summary>
		/// Null means no regex options have been set.
		/// </summary>
		internal static void I(ref Nullable<RegexOptions> value)
		{
			value = null; // default
		}

		public MGJ()
		{
		}
	}
}
