/*
 * Casts to Regex, throwing InvalidCastException for other non-null types.
 */
namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;
	using System.Text.RegularExpressions;

	internal sealed class RegexCast
	{
		internal static Regex Cast(object value)
		{
			return (Regex)value;
		}

		public RegexCast()
		{
		}
	}
}
