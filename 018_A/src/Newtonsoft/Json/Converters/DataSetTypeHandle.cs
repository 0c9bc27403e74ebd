/*
 * Returns the RuntimeTypeHandle of System.Data.DataSet, the runtime's handle for that type,
 * without needing an instance.
 */
namespace Newtonsoft.Json.Converters
{
	using System;
	using Newtonsoft.Json.Serialization;
	using Newtonsoft.Json.Utilities;
	using System.Data;
	using System.Data.SqlTypes;

	internal sealed class DataSetTypeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(System.Data.DataSet).TypeHandle;
		}

		public DataSetTypeHandle()
		{
		}
	}
}
