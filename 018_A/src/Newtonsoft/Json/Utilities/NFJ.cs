namespace Newtonsoft.Json.Utilities
{
	using System;

	internal sealed class NFJ
	{
		internal static RuntimeTypeHandle I()
		{
			// This is the handle of Nullable<float>, not of float.
			return typeof(Nullable<float>).TypeHandle;
		}

		public NFJ()
		{
		}
	}
}
