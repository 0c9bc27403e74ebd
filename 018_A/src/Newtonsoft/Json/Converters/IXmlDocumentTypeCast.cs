/*
 * Casts an object to IXmlDocumentType with a plain cast, so a mismatch throws InvalidCastException
 * instead of yielding null.
 */
namespace Newtonsoft.Json.Converters
{
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;
	using System.Runtime.CompilerServices;

	internal sealed class IXmlDocumentTypeCast
	{
		internal static IXmlDocumentType Cast(object value)
		{
			return (IXmlDocumentType)value;
		}

		public IXmlDocumentTypeCast()
		{
		}
	}
}
