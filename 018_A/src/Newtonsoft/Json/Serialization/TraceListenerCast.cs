/*
 * Casts to System.Diagnostics.TraceListener, throwing InvalidCastException when a non-null value
 * is not a listener or a subclass of one.
 */
namespace Newtonsoft.Json.Serialization
{
	using Newtonsoft.Json.Linq;
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;
	using System.Linq.Expressions;
	using System.Diagnostics;

	internal sealed class TraceListenerCast
	{
		internal static TraceListener Cast(object value)
		{
			return (TraceListener)value;
		}

		public TraceListenerCast()
		{
		}
	}
}
