/*
 * Casts an object to IXmlDeclaration with a plain cast, so a mismatch throws InvalidCastException
 * instead of yielding null.
 */
namespace Newtonsoft.Json.Converters
{
	using Newtonsoft.Json.Utilities;
	using Newtonsoft.Json;
	using System.Runtime.CompilerServices;

	internal sealed class IXmlDeclarationCast
	{
		internal static IXmlDeclaration Cast(object value)
		{
			return (IXmlDeclaration)value;
		}

		public IXmlDeclarationCast()
		{
		}
	}
}
