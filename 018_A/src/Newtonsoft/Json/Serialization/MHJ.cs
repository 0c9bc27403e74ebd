namespace Newtonsoft.Json.Serialization
{
	using System;
	using Newtonsoft.Json.Linq;
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;

	internal sealed class MHJ
	{
		internal static RuntimeTypeHandle I()
		{
			// The open generic CollectionWrapper<> definition, meant to be closed with
			// MakeGenericType or compared as a definition.
			return typeof(CollectionWrapper<>).TypeHandle;
		}

		public MHJ()
		{
		}
	}
}
