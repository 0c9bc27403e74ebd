/*
 * Returns the value as non-generic IDictionary, or null; a type implementing only the generic
 * IDictionary<,> also yields null.
 */
namespace Newtonsoft.Json.Serialization
{
	using Newtonsoft.Json.Linq;
	using System.Collections.Generic;
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;
	using System.Linq.Expressions;
	using System.Collections;

	internal sealed class DictionaryTryCast
	{
		internal static IDictionary TryCast(object value)
		{
			return value as IDictionary;
		}

		public DictionaryTryCast() : base()
		{
		}
	}
}
