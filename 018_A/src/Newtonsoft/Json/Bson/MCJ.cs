namespace Newtonsoft.Json.Bson
{
	using Newtonsoft.Json.Utilities;

	internal sealed class MCJ
	{
		/// <summary>
		/// Throws InvalidCastException on a mismatch, and passes null through.
		/// </summary>
		internal static BsonBinary I(object value)
		{
			return (BsonBinary)value;
		}

		public MCJ()
		{
		}
	}
}
