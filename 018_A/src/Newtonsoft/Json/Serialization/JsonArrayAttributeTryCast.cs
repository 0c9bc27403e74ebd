/*
 * Returns the value as JsonArrayAttribute, or null for any other attribute or object, without
 * throwing.
 */
namespace Newtonsoft.Json.Serialization
{
	using Newtonsoft.Json.Linq;
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;
	using System.Linq.Expressions;

	internal sealed class JsonArrayAttributeTryCast
	{
		internal static JsonArrayAttribute TryCast(object value)
		{
			return value as JsonArrayAttribute;
		}

		public JsonArrayAttributeTryCast()
		{
		}
	}
}
