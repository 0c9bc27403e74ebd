/*
 * Casts to JConstructor; a non-null value of another type throws InvalidCastException.
 */
namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;

	internal sealed class JConstructorCast
	{
		internal static JConstructor Cast(object value)
		{
			return (JConstructor)value;
		}

		public JConstructorCast()
		{
		}
	}
}
