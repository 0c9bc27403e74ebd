namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;

	internal sealed class NXI
	{
		/// <summary>
		/// Uses JToken's explicit conversion operator to float.
		/// </summary>
		internal static float I(JToken token)
		{
			return (float)token;
		}

		public NXI()
		{
		}
	}
}
