namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;

	internal sealed class LXI
	{
		/// <summary>
		/// Uses JToken's explicit conversion operator to ulong.
		/// </summary>
		internal static ulong I(JToken token)
		{
			return (ulong)token;
		}

		public LXI()
		{
		}
	}
}
