/*
 * Returns the handle of the open generic CollectionWrapper<> definition, not of any constructed
 * type such as CollectionWrapper<int>.
 */
namespace Newtonsoft.Json.Serialization
{
	using System;
	using Newtonsoft.Json.Linq;
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;

	internal sealed class CollectionWrapperTypeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(CollectionWrapper<>).TypeHandle;
		}

		public CollectionWrapperTypeHandle()
		{
		}
	}
}
