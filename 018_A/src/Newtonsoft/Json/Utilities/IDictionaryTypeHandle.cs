/*
 * Returns the handle of the non-generic IDictionary interface, a different type from the generic
 * IDictionary<,>.
 */
namespace Newtonsoft.Json.Utilities
{
	using System;
	using System.Collections.Generic;
	using System.Data.SqlTypes;
	using System.Collections;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class IDictionaryTypeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(IDictionary).TypeHandle;
		}

		public IDictionaryTypeHandle()
		{
		}
	}
}
