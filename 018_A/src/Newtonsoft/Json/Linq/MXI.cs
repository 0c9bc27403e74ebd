namespace Newtonsoft.Json.Linq
{
	using System;
	using Newtonsoft.Json.Utilities;

	internal sealed class MXI
	{
		/// <summary>
		/// Uses JToken's explicit conversion operator to Nullable&lt;float&gt;.
		/// </summary>
		internal static Nullable<float> I(JToken token)
		{
			return (Nullable<float>)token;
		}

		public MXI()
		{
		}
	}
}
