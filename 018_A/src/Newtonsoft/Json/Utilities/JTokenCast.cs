/*
 * Casts to JToken; a non-null value of another type throws InvalidCastException.
 */
namespace Newtonsoft.Json.Utilities
{
	using Newtonsoft.Json.Linq;
	using System.Data.SqlTypes;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class JTokenCast
	{
		internal static JToken Cast(object value)
		{
			return (JToken)value;
		}

		public JTokenCast()
		{
		}
	}
}
