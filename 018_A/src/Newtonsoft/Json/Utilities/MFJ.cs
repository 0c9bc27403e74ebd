namespace Newtonsoft.Json.Utilities
{
	using System;

	internal sealed class MFJ
	{
		/// <summary>
		/// Handle of the non-nullable float.
		/// </summary>
		internal static RuntimeTypeHandle I()
		{
			return typeof(float).TypeHandle;
		}

		public MFJ()
		{
		}
	}
}
