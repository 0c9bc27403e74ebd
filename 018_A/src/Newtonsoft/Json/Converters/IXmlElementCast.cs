/*
 * Casts an object to IXmlElement directly, so a non-null value of another type throws
 * InvalidCastException.
 */
namespace Newtonsoft.Json.Converters
{
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;
	using System.Runtime.CompilerServices;

	internal sealed class IXmlElementCast
	{
		internal static IXmlElement Cast(object value)
		{
			return (IXmlElement)value;
		}

		public IXmlElementCast()
		{
		}
	}
}
