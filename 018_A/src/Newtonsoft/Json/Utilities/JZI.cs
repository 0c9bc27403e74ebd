namespace Newtonsoft.Json.Utilities
{
	using System.Numerics;

	internal sealed class JZI
	{
		/// <summary>
		/// Null parts concatenate as empty strings.
		/// </summary>
		internal static string I(string first, string second, string third, string fourth)
		{
			return first + second + third + fourth;
		}

		public JZI()
		{
		}
	}
}
