namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;

	internal sealed class IUI
	{
		/// <summary>
		/// Throws InvalidCastException on a mismatch, and passes null through.
		/// </summary>
		internal static JConstructor I(object value)
		{
			return (JConstructor)value;
		}

		public IUI()
		{
		}
	}
}
