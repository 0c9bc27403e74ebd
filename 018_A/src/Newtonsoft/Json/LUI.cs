namespace Newtonsoft.Json
{
	using System;
	using Newtonsoft.Json.Utilities;

	internal sealed class LUI
	{
		/// <summary>
		/// Null means no token type has been set.
		/// </summary>
		internal static void I(ref Nullable<JsonToken> value)
		{
			value = null;
		}

		public LUI()
		{
		}
	}
}
