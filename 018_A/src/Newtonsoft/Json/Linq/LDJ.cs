namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json.Serialization;

	internal sealed class LDJ
	{
		/// <summary>
		/// Throws InvalidCastException on a mismatch, and passes null through.
		/// </summary>
		internal static JsonStringContract I(object value)
		{
			return (JsonStringContract)value;
		}

		public LDJ()
		{
		}
	}
}
