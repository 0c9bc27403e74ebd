namespace Newtonsoft.Json.Utilities
{
	using System;

	internal sealed class JFJ
	{
		/// <summary>
		/// This is the handle of Nullable&lt;long&gt;, not of long.
		/// </summary>
		internal static RuntimeTypeHandle I()
		{
			return typeof(long?).TypeHandle;
		}

		public JFJ()
		{
		}
	}
}
