namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json.Serialization;

	internal sealed class MDJ
	{
		/// <summary>
		/// Throws InvalidCastException on a mismatch, and passes null through.
		/// </summary>
		internal static JsonDictionaryContract I(object value)
		{
			return (JsonDictionaryContract)value;
		}

		public MDJ()
		{
		}
	}
}
