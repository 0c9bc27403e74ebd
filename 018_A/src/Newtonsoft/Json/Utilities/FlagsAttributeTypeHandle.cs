/*
 * Returns the runtime handle of FlagsAttribute itself, not of any enum type that carries the
 * attribute.
 */
namespace Newtonsoft.Json.Utilities
{
	using System;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class FlagsAttributeTypeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(FlagsAttribute).TypeHandle;
		}

		public FlagsAttributeTypeHandle()
		{
		}
	}
}
