/*
 * Returns the handle of the open generic IDictionary<,> definition; a constructed
 * IDictionary<TKey, TValue> has a different handle, so comparing needs its generic type
 * definition.
 */
namespace Newtonsoft.Json.Serialization
{
	using System;
	using Newtonsoft.Json.Linq;
	using System.Collections.Generic;
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;
	using System.Linq.Expressions;
	using System.Collections;

	internal sealed class GenericIDictionaryTypeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(IDictionary<,>).TypeHandle;
		}

		public GenericIDictionaryTypeHandle()
		{
		}
	}
}
