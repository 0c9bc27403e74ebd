/*
 * Returns the runtime handle of the System.Version class, resolved through typeof at compile time.
 */
namespace Newtonsoft.Json.Serialization
{
	using System;
	using Newtonsoft.Json.Linq;
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;
	using System.Linq.Expressions;

	internal sealed class VersionTypeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(Version).TypeHandle;
		}

		public VersionTypeHandle()
		{
		}
	}
}
