namespace Newtonsoft.Json.Serialization
{
	using System;
	using Newtonsoft.Json.Linq;
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;
	using System.Linq.Expressions;

	internal sealed class IGJ
	{
		/// <summary>
		/// Handle of System.Version, for comparing types by handle.
		/// </summary>
		internal static RuntimeTypeHandle I()
		{
			return typeof(Version).TypeHandle;
		}

		public IGJ()
		{
		}
	}
}
