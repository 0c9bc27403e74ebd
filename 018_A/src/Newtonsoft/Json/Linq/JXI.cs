namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;

	internal sealed class JXI
	{
		/// <summary>
		/// Uses JToken's explicit conversion operator to long.
		/// </summary>
		internal static long I(JToken token)
		{
			return (long)token;
		}

		public JXI()
		{
		}
	}
}
