/*
 * Returns the runtime handle of the Regex type, taken from typeof at compile time.
 */
namespace Newtonsoft.Json.Linq
{
	using System;
	using Newtonsoft.Json.Utilities;
	using System.Text.RegularExpressions;

	internal sealed class RegexTypeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(Regex).TypeHandle;
		}

		public RegexTypeHandle()
		{
		}
	}
}
