namespace Newtonsoft.Json.Converters
{
	using System;
	using System.Security.Cryptography;
	using System.Security;
	using System.Security.Cryptography.X509Certificates;

	internal sealed class MTI
	{
		/// <summary>
		/// Throws InvalidCastException when the value lacks IConvertible, unlike the "as" form in
		/// LTI.
		/// </summary>
		internal static IConvertible I(object value)
		{
			return (IConvertible)value;
		}

		public MTI() { }
	}
}
