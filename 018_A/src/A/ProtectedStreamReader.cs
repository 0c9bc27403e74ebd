/*
 * Runs byte reads from a stream under one shared lock, and pulls an assembly's simple name and
 * public key token out of its full name. The static constructor creates the lock and the empty
 * buffers before any member runs. Read(long, Stream) calls the locked Read(Stream) and repeats the
 * Z call without the lock if a HostProtectionException is raised.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security;
using System.Globalization;
namespace A{
[SecuritySafeCritical]
internal partial class ProtectedStreamReader {
/// <summary>
/// Lock taken by Read(Stream), so only one thread at a time reaches Z through that path.
/// </summary>
static readonly object syncRoot ;
static readonly int upperBound ;
static readonly int lowerBound ;
static readonly MemoryStream primaryBuffer ;
static readonly MemoryStream secondaryBuffer ;
static readonly byte marker ;
static ProtectedStreamReader() {
primaryBuffer =JWX.I; secondaryBuffer =JWX.I;
upperBound =int.MaxValue; lowerBound =int.MinValue;
primaryBuffer =new MemoryStream(0); secondaryBuffer =new MemoryStream(0);
syncRoot =new object();}
/// <summary>
/// Keeps the text before the first comma, so "Foo, Culture=neutral" gives "Foo"; a name with no
/// comma is returned whole.
/// </summary>
static string GetSimpleName (Assembly  assembly) {
string name=assembly.FullName;int i=name.IndexOf(',');
if(i>=0)name=name.Substring(0,i);return name;}
static byte[]GetPublicKeyToken(Assembly assembly) {
// Any failure, such as a name too short to hold 16 digits after the key, makes the method return
// null.
try {
string fullName=assembly.FullName;int i=fullName.IndexOf("PublicKeyToken=");
if(i<0)i=fullName.IndexOf("publickeytoken=");
if(i<0)return BGS.I;
// Adding 15 skips the length of "PublicKeyToken="; a value starting with n or N returns BGS.I.
i+=15;if(fullName[i]=='n'||fullName[i]=='N')return BGS.I;
string s=fullName.Substring(i,16);
long key=long.Parse(s,System.Globalization.NumberStyles.HexNumber);byte[]d=BitConverter.GetBytes(key);
// BitConverter writes bytes in machine order, so on a little-endian machine the reverse restores
// text order: hex 0123456789abcdef gives the bytes 01 23 45 67 89 ab cd ef.
Array.Reverse((Array)d);return d;
}catch { } return null;}
internal static byte [] Read(Stream  s) {
byte [] result;lock (syncRoot)result=Z (97L,s); return result;}
internal static byte[] Read(long r, Stream s) {
// If the locked path throws HostProtectionException, Z is called again without taking syncRoot.
try {return Read(s); }catch (System.Security.HostProtectionException) {
return Z(97L,s);	}
}
}
}
