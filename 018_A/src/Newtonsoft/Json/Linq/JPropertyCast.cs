/*
 * Casts to JProperty, throwing InvalidCastException for other non-null types.
 */
namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;

	internal sealed class JPropertyCast
	{
		internal static JProperty Cast(object value)
		{
			return (JProperty)value;
		}

		public JPropertyCast()
		{
		}
	}
}
