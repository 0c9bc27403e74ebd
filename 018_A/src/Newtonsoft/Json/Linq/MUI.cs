namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;

	internal sealed class MUI
	{
		/// <summary>
		/// Returns null when the value is not a JContainer.
		/// </summary>
		internal static JContainer I(object value)
		{
			return value as JContainer;
		}

		public MUI()
		{
		}
	}
}
