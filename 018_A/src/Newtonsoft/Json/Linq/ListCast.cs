/*
 * Casts to the non-generic IList, throwing InvalidCastException when the value does not implement
 * it.
 */
namespace Newtonsoft.Json.Linq
{
	using System.Collections.Generic;
	using Newtonsoft.Json.Utilities;
	using System.Collections;

	internal sealed class ListCast
	{
		internal static IList Cast(object value)
		{
			return (IList)value;
		}

		public ListCast()
		{
		}
	}
}
