/*
 * Allocates a char array of the given length, each element '\0'; a negative length throws
 * OverflowException.
 */
namespace Newtonsoft.Json.Utilities
{
	using System.Data.SqlTypes;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class CharArrayFactory
	{
		internal static char[] Create(int length)
		{
			return new char[length];
		}

		public CharArrayFactory()
		{
		}
	}
}
