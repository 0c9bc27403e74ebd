/*
 * Allocates a JToken array of the given length with every element null; a negative length throws
 * OverflowException.
 */
namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;
	using System.Runtime.CompilerServices;

	internal sealed class JTokenArrayFactory
	{
		internal static JToken[] Create(int length)
		{
			return new JToken[length];
		}

		public JTokenArrayFactory()
		{
		}
	}
}
