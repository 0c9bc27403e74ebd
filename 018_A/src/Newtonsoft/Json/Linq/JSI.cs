namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json.Serialization;

	internal sealed class JSI
	{
		/// <summary>
		/// Throws InvalidCastException on a mismatch, and passes null through.
		/// </summary>
		internal static JsonObjectContract I(object value)
		{
			return (JsonObjectContract)value;
		}

		public JSI()
		{
		}
	}
}
