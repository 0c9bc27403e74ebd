/*
 * Casts to EventInfo, throwing InvalidCastException for non-null values that are other reflection
 * members such as PropertyInfo.
 */
namespace Newtonsoft.Json.Serialization
{
	using Newtonsoft.Json.Linq;
	using System.Reflection;
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;
	using System.Linq.Expressions;

	internal sealed class EventInfoCast
	{
		internal static EventInfo Cast(object value)
		{
			return (EventInfo)value;
		}

		public EventInfoCast()
		{
		}
	}
}
