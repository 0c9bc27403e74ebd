namespace Newtonsoft.Json.Utilities
{
	using System.Data.SqlTypes;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class KTI
	{
		/// <summary>
		/// Throws InvalidCastException on a mismatch, and passes null through.
		/// </summary>
		internal static byte[] I(object value)
		{
			return (byte[])value;
		}

		public KTI()
		{
		}
	}
}
