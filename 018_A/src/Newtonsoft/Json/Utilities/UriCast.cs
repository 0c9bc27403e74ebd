/*
 * Casts to Uri; a string holding a URI is not parsed, it throws InvalidCastException.
 */
namespace Newtonsoft.Json.Utilities
{
	using System;
	using System.Data.SqlTypes;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class UriCast
	{
		internal static Uri Cast(object value)
		{
			return (Uri)value;
		}

		public UriCast()
		{
		}
	}
}
