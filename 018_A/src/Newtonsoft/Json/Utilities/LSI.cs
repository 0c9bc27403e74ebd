namespace Newtonsoft.Json.Utilities
{
	using System;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class LSI
	{
		/// <summary>
		/// Handle used to detect enums declared with FlagsAttribute.
		/// </summary>
		internal static RuntimeTypeHandle I()
		{
			return typeof(FlagsAttribute).TypeHandle;
		}

		public LSI()
		{
		}
	}
}
