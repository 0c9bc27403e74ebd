/*
 * Returns the runtime handle of Nullable<long>, distinct from the handle of long.
 */
namespace Newtonsoft.Json.Utilities
{
	using System;

	internal sealed class NullableInt64TypeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(long?).TypeHandle;
		}

		public NullableInt64TypeHandle()
		{
		}
	}
}
