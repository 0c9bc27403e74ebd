/*
 * Returns the runtime handle of float, which is System.Single.
 */
namespace Newtonsoft.Json.Utilities
{
	using System;

	internal sealed class SingleTypeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(float).TypeHandle;
		}

		public SingleTypeHandle()
		{
		}
	}
}
