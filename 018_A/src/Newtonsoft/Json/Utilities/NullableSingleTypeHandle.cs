/*
 * Returns the runtime handle of Nullable<float>, distinct from the handle of float.
 */
namespace Newtonsoft.Json.Utilities
{
	using System;

	internal sealed class NullableSingleTypeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(Nullable<float>).TypeHandle;
		}

		public NullableSingleTypeHandle()
		{
		}
	}
}
