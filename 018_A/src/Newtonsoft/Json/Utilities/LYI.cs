namespace Newtonsoft.Json.Utilities
{
	using System.ComponentModel;
	using System.Data.SqlTypes;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class LYI
	{
		/// <summary>
		/// Returns null when the value does not implement ICustomTypeDescriptor.
		/// </summary>
		internal static ICustomTypeDescriptor I(object value)
		{
			return value as ICustomTypeDescriptor;
		}

		public LYI()
		{
		}
	}
}
