/*
 * Casts to JValue; other non-null types throw InvalidCastException.
 */
namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;

	internal sealed class JValueCast
	{
		internal static JValue Cast(object value)
		{
			return (JValue)value;
		}

		public JValueCast()
		{
		}
	}
}
