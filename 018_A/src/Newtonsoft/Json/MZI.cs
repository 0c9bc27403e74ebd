namespace Newtonsoft.Json
{
	using System;
	using System.Xml;
	using Newtonsoft.Json.Utilities;

	internal sealed class MZI
	{
		/// <summary>
		/// Null means no formatting has been set.
		/// </summary>
		internal static void I(ref Nullable<Formatting> value)
		{
			value = null;
		}

		public MZI()
		{
		}
	}
}
