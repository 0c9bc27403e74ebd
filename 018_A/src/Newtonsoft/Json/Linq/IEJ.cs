namespace Newtonsoft.Json.Linq
{
	using System.Collections.Generic;
	using Newtonsoft.Json.Utilities;
	using System.Collections;

	internal sealed class IEJ
	{
		/// <summary>
		/// Returns null both for null input and for a non-ICollection value.
		/// </summary>
		internal static ICollection I(object value)
		{
			return value as ICollection;
		}

		public IEJ()
		{
		}
	}
}
