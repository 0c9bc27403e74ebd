/*
 * Returns the value as JContainer, or null for any other type.
 */
namespace Newtonsoft.Json.Linq
{
	using Newtonsoft.Json.Utilities;

	internal sealed class JContainerTryCast
	{
		internal static JContainer TryCast(object value)
		{
			return value as JContainer;
		}

		public JContainerTryCast()
		{
		}
	}
}
