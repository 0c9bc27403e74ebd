namespace Newtonsoft.Json.Utilities
{
	using System;
	using System.Data.SqlTypes;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class NTI
	{
		internal static RuntimeTypeHandle I()
		{
			// Handle of System.String, for comparing types by handle.
			return typeof(String).TypeHandle;
		}

		public NTI()
		{
		}
	}
}
