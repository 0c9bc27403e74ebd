namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;

	internal sealed class KUI
	{
		/// <summary>
		/// Throws InvalidCastException on a mismatch, and passes null through.
		/// </summary>
		internal static JValue I(object value)
		{
			return (JValue)value;
		}

		public KUI()
		{
		}
	}
}
