/*
 * Returns the runtime handle of Nullable<uint>, distinct from that of uint.
 */
namespace Newtonsoft.Json.Utilities
{
	using System;

	internal sealed class NullableUInt32TypeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(uint?).TypeHandle;
		}

		public NullableUInt32TypeHandle()
		{
		}
	}
}
