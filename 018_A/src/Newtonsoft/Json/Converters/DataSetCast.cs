/*
 * Casts an object to DataSet; null stays null, and an object of another type throws
 * InvalidCastException.
 */
namespace Newtonsoft.Json.Converters
{
	using Newtonsoft.Json.Serialization;
	using Newtonsoft.Json.Utilities;
	using System.Data;
	using System.Data.SqlTypes;

	internal sealed class DataSetCast
	{
		internal static DataSet Cast(object value)
		{
			return (DataSet)value;
		}

		public DataSetCast() : base()
		{
		}
	}
}
