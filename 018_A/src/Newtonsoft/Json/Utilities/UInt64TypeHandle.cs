/*
 * Returns the runtime handle of UInt64, distinct from that of Nullable<UInt64>.
 */
namespace Newtonsoft.Json.Utilities
{
	using System;

	internal sealed class UInt64TypeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(UInt64).TypeHandle;
		}

		public UInt64TypeHandle()
		{
		}
	}
}
