namespace Newtonsoft.Json.Utilities
{
	using System;
	using System.Runtime.CompilerServices;

	internal sealed class KGJ
	{
		/// <summary>
		/// Handle used to recognise members marked CompilerGeneratedAttribute.
		/// </summary>
		internal static RuntimeTypeHandle I()
		{
			return typeof(CompilerGeneratedAttribute).TypeHandle;
		}

		public KGJ()
		{
		}
	}
}
