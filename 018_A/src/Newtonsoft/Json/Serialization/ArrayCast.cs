/*
 * Casts to System.Array, which accepts an array of any element type and rank; non-arrays throw
 * InvalidCastException.
 */
namespace Newtonsoft.Json.Serialization
{
	using System;
	using Newtonsoft.Json.Linq;
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;
	using System.Linq.Expressions;

	internal sealed class ArrayCast
	{
		internal static Array Cast(object value)
		{
			return (Array)value;
		}

		public ArrayCast()
		{
		}
	}
}
