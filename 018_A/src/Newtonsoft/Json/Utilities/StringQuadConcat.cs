/*
 * Joins four strings in order; C# concatenation counts a null argument as empty, so "a", null,
 * "c", "d" gives "acd".
 */
namespace Newtonsoft.Json.Utilities
{
	using System.Numerics;

	internal sealed class StringQuadConcat
	{
		internal static string Concat(string first, string second, string third, string fourth)
		{
			return first + second + third + fourth;
		}

		public StringQuadConcat()
		{
		}
	}
}
