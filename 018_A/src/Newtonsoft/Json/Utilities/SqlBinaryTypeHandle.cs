/*
 * Returns the runtime handle of the non-nullable SqlBinary struct from System.Data.SqlTypes.
 */
namespace Newtonsoft.Json.Utilities
{
	using System;
	using System.Data.SqlTypes;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class SqlBinaryTypeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(SqlBinary).TypeHandle;
		}

		public SqlBinaryTypeHandle()
		{
		}
	}
}
