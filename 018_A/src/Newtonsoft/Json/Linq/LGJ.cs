namespace Newtonsoft.Json.Linq
{
	using System;
	using Newtonsoft.Json.Utilities;
	using System.Text.RegularExpressions;

	internal sealed class LGJ
	{
		/// <summary>
		/// Handle of Regex, for comparing types by handle.
		/// </summary>
		internal static RuntimeTypeHandle I()
		{
			return typeof(Regex).TypeHandle;
		}

		public LGJ()
		{
		}
	}
}
