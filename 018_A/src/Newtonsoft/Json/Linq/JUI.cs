namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;

	internal sealed class JUI
	{
		/// <summary>
		/// Throws InvalidCastException on a mismatch, and passes null through.
		/// </summary>
		internal static JProperty I(object value)
		{
			return (JProperty)value;
		}

		public JUI()
		{
		}
	}
}
