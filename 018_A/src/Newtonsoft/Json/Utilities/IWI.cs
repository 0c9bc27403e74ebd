namespace Newtonsoft.Json.Utilities
{
	using System;
	using System.Data.SqlTypes;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class IWI
	{
		/// <summary>
		/// Handle of the non-nullable SqlBinary struct.
		/// </summary>
		internal static RuntimeTypeHandle I()
		{
			return typeof(SqlBinary).TypeHandle;
		}

		public IWI()
		{
		}
	}
}
