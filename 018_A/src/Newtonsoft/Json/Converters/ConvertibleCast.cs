namespace Newtonsoft.Json.Converters
{
	using System;
	using System.Security.Cryptography;
	using System.Security;
	using System.Security.Cryptography.X509Certificates;

	internal sealed class ConvertibleCast
	{
		/// <summary>
		/// Throws InvalidCastException when the value lacks IConvertible, unlike the "as" form in
		/// ConvertibleTryCast.
		/// </summary>
		internal static IConvertible Cast(object value)
		{
			return (IConvertible)value;
		}

		public ConvertibleCast() { }
	}
}
