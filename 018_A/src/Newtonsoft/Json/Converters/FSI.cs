/*
 * Reads an assembly's simple name or its eight-byte public key token out of its full name, and
 * hands streams to Z with the fixed value 97. Calls through I(Stream) are serialized by one shared
 * static lock.
 */
namespace Newtonsoft.Json.Converters
{
	using System;
	using System.Text;
	using System.Security.Cryptography;
	using System.IO;
	using System.Security;
	using System.Security.Cryptography.X509Certificates;
	using System.Reflection;
	using System.Globalization;
	[System.Security.SecuritySafeCritical]
	internal partial class FSI
	{
		/// <summary>
		/// Lock object created once in the static constructor; every I(Stream) call holds it around
		/// Z.
		/// </summary>
		static readonly object dj;
		static readonly int dk;
		static readonly int dl;

		static readonly System.IO.MemoryStream dm;
		static readonly System.IO.MemoryStream dn;
		static readonly byte dp;
		static FSI()
		{
			dm = YHJ.I;
			dn = YHJ.I;
			dm = new System.IO.MemoryStream(0);
			dn = new System.IO.MemoryStream(0);
			dk = int.MaxValue;
			dl = int.MinValue;
			dj = new object();

		}

		public FSI()
		{
		}


		static string I(Assembly assembly)
		{
			string name = assembly.FullName;
			int index = name.IndexOf(',');
			if (index >= 0) name = name.Substring(0, index);
			return name;
		}

		static Byte[] abk(Assembly assembly)
		{
			try
			{

				string name = assembly.FullName;
				int index = name.IndexOf("PublicKeyToken=");
				if (index < 0)
					index = name.IndexOf("publickeytoken=");
				if (index < 0) return RYI.I;
				// Skips the 15 characters of "PublicKeyToken=" to reach the first hex digit.
				index += 15;
				// A token written as "null" means the assembly is unsigned.
				if (name[index] == 'n' || name[index] == 'N') return RYI.I; // null
				string tokenText = name.Substring(index, 16);
				Int64 tokenValue = Int64.Parse(tokenText, NumberStyles.HexNumber);
				byte[] tokenBytes = BitConverter.GetBytes(tokenValue);
				// On little-endian hosts, reversing restores text order, so "b77a5c561934e089"
				// gives b7 7a … 89.
				Array.Reverse(tokenBytes);
				return tokenBytes;
			}
			catch { }
			// A too-short token or bad hex ends here with null, unlike the early returns.
			return null;

		}


		internal static byte[] I(Stream stream)
		{
			byte[] result;
			lock (dj)
				result = Z(97L, stream);
			return result;
		}

		internal static byte[] I(long key, Stream stream)
		{
			try
			{
				return FSI.I(stream);
			}
			catch (HostProtectionException)
			{
				// Falls back to calling Z directly without taking the lock.
				return FSI.Z(97L, stream);
			}
		}
	}
}
