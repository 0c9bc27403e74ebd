namespace Newtonsoft.Json.Bson
{
	using Newtonsoft.Json.Utilities;

	internal sealed class LCJ
	{
		/// <summary>
		/// Throws InvalidCastException on a mismatch, and passes null through.
		/// </summary>
		internal static BsonString I(object value)
		{
			return (BsonString)value;
		}

		public LCJ()
		{
		}
	}
}
