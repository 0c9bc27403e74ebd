namespace Newtonsoft.Json.Utilities
{
	using System;

	internal sealed class LFJ
	{
		/// <summary>
		/// This is the handle of Nullable&lt;ulong&gt;.
		/// </summary>
		internal static RuntimeTypeHandle I()
		{
			return typeof(UInt64?).TypeHandle;
		}

		public LFJ()
		{
		}
	}
}
