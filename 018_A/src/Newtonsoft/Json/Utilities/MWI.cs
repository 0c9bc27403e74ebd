namespace Newtonsoft.Json.Utilities
{
	using System.Data.SqlTypes;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class MWI
	{
		/// <summary>
		/// A length of 0 gives an empty array, and a negative length throws.
		/// </summary>
		internal static char[] I(int length)
		{
			return new char[length];
		}

		public MWI()
		{
		}
	}
}
