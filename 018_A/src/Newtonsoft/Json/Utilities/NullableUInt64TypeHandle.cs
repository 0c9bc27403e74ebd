/*
 * Returns the runtime handle of Nullable<ulong>, distinct from that of ulong.
 */
namespace Newtonsoft.Json.Utilities
{
	using System;

	internal sealed class NullableUInt64TypeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(UInt64?).TypeHandle;
		}

		public NullableUInt64TypeHandle()
		{
		}
	}
}
