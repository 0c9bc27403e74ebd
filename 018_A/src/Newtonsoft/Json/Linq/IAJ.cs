namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;
	using System.Runtime.CompilerServices;

	internal sealed class IAJ
	{
		/// <summary>
		/// A length of 0 gives an empty array, and a negative length throws.
		/// </summary>
		internal static JToken[] I(int length)
		{
			return new JToken[length];
		}

		public IAJ()
		{
		}
	}
}
