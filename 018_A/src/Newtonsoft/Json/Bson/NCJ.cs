namespace Newtonsoft.Json.Bson
{
	using Newtonsoft.Json.Utilities;

	internal sealed class NCJ
	{
		/// <summary>
		/// Throws InvalidCastException on a mismatch, and passes null through.
		/// </summary>
		internal static BsonRegex I(object value)
		{
			return (BsonRegex)value;
		}

		public NCJ()
		{
		}
	}
}
