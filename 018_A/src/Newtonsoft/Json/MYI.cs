namespace Newtonsoft.Json
{
	using Newtonsoft.Json.Utilities;

	internal sealed class MYI
	{
		/// <summary>
		/// Returns null when the value does not implement IJsonLineInfo.
		/// </summary>
		internal static IJsonLineInfo I(object value)
		{
			return value as IJsonLineInfo;
		}

		public MYI()
		{
		}
	}
}
