namespace Newtonsoft.Json.Converters
{
	using Newtonsoft.Json.Serialization;
	using Newtonsoft.Json.Utilities;
	using System.Data;
	using System.Data.SqlTypes;

	internal sealed class JCJ
	{
		/// <summary>
		/// Throws InvalidCastException on a mismatch, and passes null through.
		/// </summary>
		internal static DataSet I(object value)
		{
			return (DataSet)value;
		}

		public JCJ() : base()
		{
		}
	}
}
