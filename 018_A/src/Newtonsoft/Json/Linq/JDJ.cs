namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json.Serialization;

	internal sealed class JDJ
	{
		/// <summary>
		/// Throws InvalidCastException on a mismatch, and passes null through.
		/// </summary>
		internal static JsonArrayContract I(object value)
		{
			return (JsonArrayContract)value;
		}

		public JDJ()
		{
		}
	}
}
