/*
 * Returns the value as a non-generic ICollection, or null when it is not one, without throwing.
 */
namespace Newtonsoft.Json.Linq
{
	using System.Collections.Generic;
	using Newtonsoft.Json.Utilities;
	using System.Collections;

	internal sealed class CollectionTryCast
	{
		internal static ICollection TryCast(object value)
		{
			return value as ICollection;
		}

		public CollectionTryCast()
		{
		}
	}
}
