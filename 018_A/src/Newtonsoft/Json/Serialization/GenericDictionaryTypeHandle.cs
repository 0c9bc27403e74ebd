/*
 * Returns the handle of the open generic Dictionary<,> definition, which differs from the handle
 * of any constructed type such as Dictionary<string, int>.
 */
namespace Newtonsoft.Json.Serialization
{
	using System;
	using Newtonsoft.Json.Linq;
	using System.Collections.Generic;
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;
	using System.Linq.Expressions;

	internal sealed class GenericDictionaryTypeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(Dictionary<,>).TypeHandle;
		}

		public GenericDictionaryTypeHandle()
		{
		}
	}
}
