namespace Newtonsoft.Json.Linq
{
	using System;
	using Newtonsoft.Json.Utilities;

	internal sealed class IXI
	{
		/// <summary>
		/// Uses JToken's explicit conversion operator to Nullable&lt;long&gt;.
		/// </summary>
		internal static Nullable<long> I(JToken token)
		{
			return (Nullable<long>)token;
		}

		public IXI()
		{
		}
	}
}
