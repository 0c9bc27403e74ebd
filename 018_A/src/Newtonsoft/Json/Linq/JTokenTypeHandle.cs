/*
 * Returns the runtime handle of the JToken type, resolved at compile time through typeof.
 */
namespace Newtonsoft.Json.Linq
{
	using System;
	using Newtonsoft.Json.Utilities;

	internal sealed class JTokenTypeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(JToken).TypeHandle;
		}

		public JTokenTypeHandle()
		{
		}
	}
}
