namespace Newtonsoft.Json.Utilities
{
	using System;
	using System.Data.SqlTypes;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class LTI
	{
		/// <summary>
		/// Returns null when the value does not implement IConvertible.
		/// </summary>
		internal static IConvertible I(object value)
		{
			return value as IConvertible;
		}

		public LTI()
		{
		}
	}
}
