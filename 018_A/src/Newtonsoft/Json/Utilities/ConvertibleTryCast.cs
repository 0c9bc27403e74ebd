/*
 * Returns the value as IConvertible, or null when its type does not implement that interface.
 */
namespace Newtonsoft.Json.Utilities
{
	using System;
	using System.Data.SqlTypes;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class ConvertibleTryCast
	{
		internal static IConvertible TryCast(object value)
		{
			return value as IConvertible;
		}

		public ConvertibleTryCast()
		{
		}
	}
}
