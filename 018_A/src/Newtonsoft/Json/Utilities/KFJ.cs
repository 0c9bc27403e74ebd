namespace Newtonsoft.Json.Utilities
{
	using System;

	internal sealed class KFJ
	{
		/// <summary>
		/// Handle of the non-nullable ulong.
		/// </summary>
		internal static RuntimeTypeHandle I()
		{
			return typeof(UInt64).TypeHandle;
		}

		public KFJ()
		{
		}
	}
}
