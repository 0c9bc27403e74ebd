/*
 * Casts to JsonISerializableContract; a non-null value of another contract type throws
 * InvalidCastException instead of giving null.
 */
namespace Newtonsoft.Json.Serialization
{
	using System.Security.Cryptography;
	using System.Security;
	using System.Security.Cryptography.X509Certificates;

	internal sealed class JsonISerializableContractCast
	{
		internal static JsonISerializableContract Cast(object value)
		{
			return (JsonISerializableContract)value;
		}

		public JsonISerializableContractCast()
		{
		}
	}
}
