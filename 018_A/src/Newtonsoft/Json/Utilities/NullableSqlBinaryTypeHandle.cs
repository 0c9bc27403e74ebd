/*
 * Returns the handle of Nullable<SqlBinary>, which differs from the handle of the SqlBinary struct
 * itself.
 */
namespace Newtonsoft.Json.Utilities
{
	using System;
	using System.Data.SqlTypes;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class NullableSqlBinaryTypeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(SqlBinary?).TypeHandle;
		}

		public NullableSqlBinaryTypeHandle()
		{
		}
	}
}
