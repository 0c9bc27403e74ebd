namespace Newtonsoft.Json.Utilities
{
	using System;

	internal sealed class IFJ
	{
		/// <summary>
		/// This is the handle of Nullable&lt;uint&gt;, not of uint.
		/// </summary>
		internal static RuntimeTypeHandle I()
		{
			return typeof(uint?).TypeHandle;
		}

		public IFJ()
		{
		}
	}
}
