/*
 * Returns the runtime handle of CompilerGeneratedAttribute, resolved through typeof at compile
 * time.
 */
namespace Newtonsoft.Json.Utilities
{
	using System;
	using System.Runtime.CompilerServices;

	internal sealed class CompilerGeneratedAttributeTypeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(CompilerGeneratedAttribute).TypeHandle;
		}

		public CompilerGeneratedAttributeTypeHandle()
		{
		}
	}
}
