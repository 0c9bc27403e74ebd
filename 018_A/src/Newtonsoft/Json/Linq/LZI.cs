namespace Newtonsoft.Json.Linq
{
	using System.Collections.Generic;
	using Newtonsoft.Json.Utilities;
	using System.Collections;

	internal sealed class LZI
	{
		/// <summary>
		/// Throws InvalidCastException on a mismatch, and passes null through.
		/// </summary>
		internal static IList I(object value)
		{
			return (IList)value;
		}

		public LZI()
		{
		}
	}
}
