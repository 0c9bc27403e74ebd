namespace Newtonsoft.Json.Converters
{
	using System;
	using Newtonsoft.Json.Serialization;
	using Newtonsoft.Json.Utilities;
	using System.Data;
	using System.Data.SqlTypes;

	internal sealed class ICJ
	{
		/// <summary>
		/// Handle of DataSet, for comparing types without a Type instance.
		/// </summary>
		internal static RuntimeTypeHandle I()
		{
			return typeof(System.Data.DataSet).TypeHandle;
		}

		public ICJ()
		{
		}
	}
}
