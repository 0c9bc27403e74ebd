namespace Newtonsoft.Json.Linq
{
	using System;
	using Newtonsoft.Json.Utilities;

	internal sealed class KXI
	{
		/// <summary>
		/// Uses JToken's explicit conversion operator to Nullable&lt;ulong&gt;.
		/// </summary>
		internal static Nullable<ulong> I(JToken token)
		{
			return (Nullable<ulong>)token;
		}

		public KXI()
		{
		}
	}
}
