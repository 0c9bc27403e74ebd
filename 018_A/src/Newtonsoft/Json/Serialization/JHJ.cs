namespace Newtonsoft.Json.Serialization
{
	using Newtonsoft.Json.Linq;
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;

	internal sealed class JHJ
	{
		/// <summary>
		/// Returns null when the value is not a JsonDictionaryAttribute.
		/// </summary>
		internal static JsonDictionaryAttribute I(object value)
		{
			return value as JsonDictionaryAttribute;
		}

		public JHJ()
		{
		}
	}
}
