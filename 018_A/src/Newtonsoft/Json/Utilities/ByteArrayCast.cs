/*
 * Casts to byte[]; a non-null value that is not a byte array throws InvalidCastException.
 */
namespace Newtonsoft.Json.Utilities
{
	using System.Data.SqlTypes;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class ByteArrayCast
	{
		internal static byte[] Cast(object value)
		{
			return (byte[])value;
		}

		public ByteArrayCast()
		{
		}
	}
}
