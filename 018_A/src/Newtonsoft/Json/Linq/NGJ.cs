namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;
	using System.Text.RegularExpressions;

	internal sealed class NGJ
	{
		/// <summary>
		/// Throws InvalidCastException on a mismatch, and passes null through.
		/// </summary>
		internal static Regex I(object value)
		{
			return (Regex)value;
		}

		public NGJ()
		{
		}
	}
}
