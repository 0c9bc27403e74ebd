/*
 * Returns the value as ICustomTypeDescriptor, or null when it does not implement that interface,
 * without throwing.
 */
namespace Newtonsoft.Json.Utilities
{
	using System.ComponentModel;
	using System.Data.SqlTypes;
	using System.Diagnostics.CodeAnalysis;

	internal sealed class CustomTypeDescriptorTryCast
	{
		internal static ICustomTypeDescriptor TryCast(object value)
		{
			return value as ICustomTypeDescriptor;
		}

		public CustomTypeDescriptorTryCast()
		{
		}
	}
}
