namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;

	internal sealed class IYI
	{
		/// <summary>
		/// Returns null both for null input and for a non-JToken value.
		/// </summary>
		internal static JToken I(object value)
		{
			return value as JToken;
		}

		public IYI()
		{
		}
	}
}
