/*
 * Returns the runtime handle of System.String, resolved through typeof at compile time.
 */
namespace Newtonsoft.Json.Utilities
{
	using System;
	using System.Data.SqlTypes;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class StringTypeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(String).TypeHandle;
		}

		public StringTypeHandle()
		{
		}
	}
}
