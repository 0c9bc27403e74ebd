/*
 * Returns the value as IJsonLineInfo, or null when it does not implement that interface.
 */
namespace Newtonsoft.Json
{
	using Newtonsoft.Json.Utilities;

	internal sealed class JsonLineInfoTryCast
	{
		internal static IJsonLineInfo TryCast(object value)
		{
			return value as IJsonLineInfo;
		}

		public JsonLineInfoTryCast()
		{
		}
	}
}
