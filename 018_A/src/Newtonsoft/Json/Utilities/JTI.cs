namespace Newtonsoft.Json.Utilities
{
	using System;
	using System.Data.SqlTypes;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class JTI
	{
		/// <summary>
		/// Throws InvalidCastException on a mismatch, and passes null through.
		/// </summary>
		internal static Uri I(object value)
		{
			return (Uri)value;
		}

		public JTI()
		{
		}
	}
}
