/*
 * Loads an embedded manifest resource whose name is stored as Base64 text, passes its stream to
 * ResourceDecryptor to get one shared byte table, and then reads length-prefixed UTF-16 strings
 * out of that table by offset. ResourceDecryptor runs its work under a static lock, and retries
 * without the lock when the locked call raises HostProtectionException. The remaining classes are
 * one-line static helpers. Each wraps a single cast, `as` test, JToken conversion, comparison,
 * concatenation, array allocation, typeof handle lookup, or reset to null or default, so callers
 * reach that operation through a method call. The runtime runs the static constructor before the
 * first GetString call, so StringData is set by the time any offset is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Utilities;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Runtime.Versioning;
using System.Collections.ObjectModel;

namespace RuntimeSupport
{
	/// <summary>
	/// SecuritySafeCritical lets security-transparent callers use this class while it does critical
	/// work such as reading manifest resources.
	/// </summary>
	[SecuritySafeCritical]
	internal class StringDecryptor
	{
		/// <summary>
		/// Holds every encoded string back to back. Each entry is a 1-, 2- or 4-byte length prefix
		/// followed by that many bytes of UTF-16 text, and GetString offsets point at a prefix.
		/// </summary>
		internal static readonly byte[] StringData;

		/// <summary>
		/// Runs once per AppDomain before StringData or GetString is first touched, so the table is
		/// built lazily and only once.
		/// </summary>
		static StringDecryptor()
		{
			// The field is still null the first time this runs, so the body always executes here.
			if (StringData == null)
			{
				// The resource name is kept as Base64 and turned back into UTF-8 text before
				// lookup. The lookup is case-sensitive and must match the embedded name exactly.
				string resourceName = "TmV3dG9uc29mdC5Kc29uJA==";
				byte[] nameBytes = Convert.FromBase64String(resourceName);
				resourceName = System.Text.Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
				// GetManifestResourceStream returns null when no resource with that name is
				// embedded in the executing assembly, and that null is passed on unchanged.
				Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
				// The stream goes to the two-argument overload, which serializes the work and
				// handles HostProtectionException.
				StringData = ResourceDecryptor.Decrypt(97L, resourceStream);
			}
		}

		public StringDecryptor()
		{
		}

		/// <summary>
		/// Decodes the entry at offset. The top bits of the first byte choose the prefix width, so
		/// short strings cost a single length byte.
		/// </summary>
		internal static string GetString(int offset)
		{
			int length = 0;
			// Top bit clear selects a one-byte prefix with a length of 0 to 127 bytes. For
			// example, 0x0A gives 10 bytes, which is 5 UTF-16 characters.
			if ((StringData[offset] & 128) == 0)
			{
				length = StringData[offset];
				offset++;
			}
			else if ((StringData[offset] & 64) == 0)
			{
				// Prefix 10xxxxxx selects a two-byte big-endian length of up to 16383. For
				// example, bytes 0x81 0x02 give ((0x81 & 0x7F) << 8) | 0x02 = 258 bytes, so 129
				// characters.
				length = (StringData[offset] & ~128) << 8;
				length |= StringData[offset + 1];
				offset += 2;
			}
			else
			{
				// Prefix 11xxxxxx selects four big-endian bytes with the two flag bits cleared,
				// which allows a 30-bit length. For example, 0xC0 0x00 0x01 0x00 gives 256 bytes.
				length = (StringData[offset] & ~192) << 24;
				length |= StringData[offset + 1] << 16;
				length |= StringData[offset + 2] << 8;
				length |= StringData[offset + 3];
				offset += 4;
			}
			// The flag bits are masked off, so length is never negative. A zero length returns
			// without reading past the prefix.
			if (length < 1)
			{
				return string.Empty;
			}
			// Length counts bytes, not characters, so every valid entry has an even length. An
			// offset or length that runs past the table makes GetString throw.
			string text = System.Text.Encoding.Unicode.GetString(StringData, offset, length);
			// Interning makes repeated reads of the same entry, and equal literals elsewhere,
			// share one string instance.
			return string.Intern(text);
		}
	}

	[SecuritySafeCritical]
	internal partial class ResourceDecryptor
	{
		/// <summary>
		/// Lock object that Decrypt(Stream) holds around Z, so only one thread runs that call at a
		/// time.
		/// </summary>
		private static readonly object SyncRoot;

		/// <summary>
		/// Set to Int32.MaxValue in the static constructor.
		/// </summary>
		private static readonly int UpperBound;

		/// <summary>
		/// Set to Int32.MinValue in the static constructor.
		/// </summary>
		private static readonly int LowerBound;

		/// <summary>
		/// Ends up as an empty MemoryStream with capacity 0, which grows when written to.
		/// </summary>
		private static readonly MemoryStream PrimaryBuffer;

		private static readonly MemoryStream SecondaryBuffer;

		private static readonly byte Flag;

		/// <summary>
		/// Each buffer is assigned twice. The later assignments are the ones that remain, so both
		/// buffers start as new, separate, empty streams.
		/// </summary>
		static ResourceDecryptor()
		{
			PrimaryBuffer = KQI.I;
			SecondaryBuffer = KQI.I;
			UpperBound = System.Int32.MaxValue;
			LowerBound = System.Int32.MinValue;
			PrimaryBuffer = new MemoryStream(0);
			SecondaryBuffer = new MemoryStream(0);
			// SyncRoot is assigned here, and the runtime finishes this constructor before any
			// other static member runs, so Decrypt never locks on null.
			SyncRoot = new object();
		}

		public ResourceDecryptor()
		{
		}

		private static string GetAssemblySimpleName(Assembly assembly)
		{
			string name = assembly.FullName;
			int commaIndex = name.IndexOf(',');
			if (commaIndex >= 0)
			{
				name = name.Substring(0, commaIndex);
			}
			return name;
		}

		/// <summary>
		/// Pulls the eight-byte public key token out of the assembly's display name. It returns
		/// AHI.I when no token is present, and null when parsing fails.
		/// </summary>
		private static byte[] GetPublicKeyToken(Assembly assembly)
		{
			try
			{
				string fullName = assembly.FullName;
				// Both spellings are tried because IndexOf is case-sensitive here. Other
				// mixed-case spellings are not found.
				int index = fullName.IndexOf("PublicKeyToken=");
				if (index < 0)
				{
					index = fullName.IndexOf("publickeytoken=");
				}
				if (index < 0)
				{
					return AHI.I;
				}
				// 15 is the length of "PublicKeyToken=", so index now points at the first
				// character of the token value.
				index += 15;
				// An unsigned assembly shows the value null, so a leading n or N is treated as "no
				// token".
				if (fullName[index] == 'n' || fullName[index] == 'N')
				{
					return AHI.I;
				}
				// Takes exactly 16 hex digits. If fewer characters remain, Substring throws and
				// the catch below returns null.
				string tokenText = fullName.Substring(index, 16);
				// HexNumber parses all 16 digits into a long. A token whose top digit is 8 or
				// higher becomes a negative value instead of overflowing, and its bit pattern is
				// kept.
				long token = Int64.Parse(tokenText, NumberStyles.HexNumber);
				byte[] tokenBytes = BitConverter.GetBytes(token);
				// BitConverter follows machine byte order, which is little-endian on common
				// platforms. Reversing it there gives bytes in text order, so "0123456789abcdef"
				// becomes 01 23 45 67 89 AB CD EF.
				Array.Reverse(tokenBytes);
				return tokenBytes;
			}
			catch
			{
			}
			// Reached only through the empty catch, so any parsing exception is turned into null.
			return null;
		}

		/// <summary>
		/// Holds SyncRoot for the whole Z call, so concurrent callers run one after another.
		/// </summary>
		internal static byte[] Decrypt(Stream stream)
		{
			object syncRoot = SyncRoot;
			byte[] result;
			lock (syncRoot)
			{
				result = Z(97L, stream);
			}
			return result;
		}

		/// <summary>
		/// Tries the locked path first. If that path raises HostProtectionException, it calls Z
		/// directly without taking the lock. Other exceptions reach the caller.
		/// </summary>
		internal static byte[] Decrypt(long seed, Stream stream)
		{
			try
			{
				return ResourceDecryptor.Decrypt(stream);
			}
			catch (HostProtectionException)
			{
				return ResourceDecryptor.Z(97L, stream);
			}
		}
	}

	internal sealed class StringCast
	{
		/// <summary>
		/// A direct cast. It throws InvalidCastException when value is not a string and returns
		/// null for null.
		/// </summary>
		internal static string Cast(object value)
		{
			return (string)value;
		}
	}

	internal sealed class PropertyInfoCast
	{
		/// <summary>
		/// A direct cast that throws on a mismatch and passes null through. The other Cast helpers
		/// below follow the same rule.
		/// </summary>
		internal static PropertyInfo Cast(object value)
		{
			return (PropertyInfo)value;
		}
	}

	internal sealed class NullableDefinitionHandle
	{
		/// <summary>
		/// Returns the handle of the open generic definition, not of a constructed type such as
		/// Nullable&lt;int&gt;.
		/// </summary>
		internal static RuntimeTypeHandle Get()
		{
			return typeof(Nullable<>).TypeHandle;
		}
	}

	internal sealed class JTokenToDecimal
	{
		/// <summary>
		/// Uses JToken's explicit conversion to decimal. Which token types are accepted is decided
		/// by that operator.
		/// </summary>
		internal static decimal Convert(JToken value)
		{
			return (decimal)value;
		}
	}

	internal sealed class StringEscapeHandlingReset
	{
		/// <summary>
		/// Takes the variable by ref, so the caller's own field or local is cleared to null, not a
		/// copy.
		/// </summary>
		internal static void Reset(ref Nullable<StringEscapeHandling> value)
		{
			value = null;
		}
	}

	internal sealed class BoolArrayFactory
	{
		/// <summary>
		/// Zero gives an empty array, and a negative length throws OverflowException. All elements
		/// start false.
		/// </summary>
		internal static bool[] Create(int length)
		{
			return new bool[length];
		}
	}

	internal sealed class XmlNodeCast
	{
		internal static XmlNode Cast(object value)
		{
			return (XmlNode)value;
		}
	}

	internal sealed class ListTryCast
	{
		internal static IList TryCast(object value)
		{
			// `as` returns null both for null input and for objects that do not implement IList,
			// so callers cannot tell those two cases apart.
			return value as IList;
		}
	}

	internal sealed class TimeSpanHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(TimeSpan).TypeHandle;
		}
	}

	internal sealed class NullableGuidHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			// Handle of the closed type Nullable<Guid>, which is distinct from the handle of Guid
			// itself.
			return typeof(Nullable<Guid>).TypeHandle;
		}
	}

	internal sealed class DateTimeInequality
	{
		internal static bool NotEqual(DateTime left, DateTime right)
		{
			// DateTime equality compares only the tick count and ignores Kind, so a Utc and a
			// Local value with equal ticks count as equal.
			return left != right;
		}
	}

	internal sealed class ListHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(IList).TypeHandle;
		}
	}

	internal sealed class NullableCharReset
	{
		internal static void Reset(ref Nullable<char> value)
		{
			value = null;
		}
	}

	internal sealed class JTokenToNullableBool
	{
		internal static Nullable<bool> Convert(JToken value)
		{
			// Uses JToken's explicit conversion to bool?. The nullable target allows a null
			// result, which the plain bool helper cannot return.
			return (Nullable<bool>)value;
		}
	}

	internal sealed class JTokenToNullableDateTime
	{
		internal static Nullable<DateTime> Convert(JToken value)
		{
			return (Nullable<DateTime>)value;
		}
	}

	internal sealed class AddingNewEventHandlerCast
	{
		internal static AddingNewEventHandler Cast(object value)
		{
			return (AddingNewEventHandler)value;
		}
	}

	internal sealed class DynamicWrapperBaseCast
	{
		internal static DynamicWrapperBase Cast(object value)
		{
			return (DynamicWrapperBase)value;
		}
	}

	internal sealed class TypeTypeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(Type).TypeHandle;
		}
	}

	internal sealed class NullableTimeSpanHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(Nullable<TimeSpan>).TypeHandle;
		}
	}

	internal sealed class TimeSpanAddition
	{
		internal static TimeSpan Add(TimeSpan left, TimeSpan right)
		{
			// Throws OverflowException when the sum falls outside the TimeSpan range.
			return left + right;
		}
	}

	internal sealed class ObjectListHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(List<object>).TypeHandle;
		}
	}

	internal sealed class NullableBoolReset
	{
		internal static void Reset(ref Nullable<bool> value)
		{
			value = null;
		}
	}

	internal sealed class TypeTryCast
	{
		internal static Type TryCast(object value)
		{
			// Returns null instead of throwing when value is not a Type. The other TryCast helpers
			// below behave the same way.
			return value as Type;
		}
	}

	internal sealed class ByteArrayHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(byte[]).TypeHandle;
		}
	}

	internal sealed class JTokenToBool
	{
		internal static bool Convert(JToken value)
		{
			return (bool)value;
		}
	}

	internal sealed class JTokenToDateTime
	{
		internal static DateTime Convert(JToken value)
		{
			return (DateTime)value;
		}
	}

	internal sealed class ListChangedEventHandlerCast
	{
		internal static ListChangedEventHandler Cast(object value)
		{
			return (ListChangedEventHandler)value;
		}
	}

	internal sealed class StringInequality
	{
		internal static bool NotEqual(string left, string right)
		{
			// String inequality compares by ordinal character content, not by reference, and two
			// null strings count as equal.
			return left != right;
		}
	}

	internal sealed class DynamicWrapperBaseHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(DynamicWrapperBase).TypeHandle;
		}
	}

	internal sealed class TargetParameterCountExceptionHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(TargetParameterCountException).TypeHandle;
		}
	}

	internal sealed class SqlNullableTryCast
	{
		internal static INullable TryCast(object value)
		{
			return value as INullable;
		}
	}

	internal sealed class DefaultValueHandlingReset
	{
		internal static void Reset(ref Nullable<DefaultValueHandling> value)
		{
			value = null;
		}
	}

	internal sealed class DateTimeParserReset
	{
		internal static void Reset(ref DateTimeParser value)
		{
			// Sets every field of the struct to its zero or null default through the ref, so the
			// caller's copy is reset in place.
			value = default(DateTimeParser);
		}
	}

	internal sealed class ReadOnlyCollectionDefinitionHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			// Handle of the open ReadOnlyCollection<> definition, which can be compared with the
			// result of GetGenericTypeDefinition.
			return typeof(ReadOnlyCollection<>).TypeHandle;
		}
	}

	internal sealed class NullableSByteReset
	{
		internal static void Reset(ref Nullable<sbyte> value)
		{
			value = null;
		}
	}

	internal sealed class JsonPositionReset
	{
		internal static void Reset(ref JsonPosition value)
		{
			value = default(JsonPosition);
		}
	}

	internal sealed class TypeCast
	{
		internal static Type Cast(object value)
		{
			return (Type)value;
		}
	}

	internal sealed class Int32Handle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(int).TypeHandle;
		}
	}

	internal sealed class JTokenToNullableChar
	{
		internal static Nullable<char> Convert(JToken value)
		{
			return (Nullable<char>)value;
		}
	}

	internal sealed class JTokenToString
	{
		internal static string Convert(JToken value)
		{
			return (string)value;
		}
	}

	internal sealed class TypeArrayFactory
	{
		internal static Type[] Create(int length)
		{
			return new Type[length];
		}
	}

	internal sealed class ConstructorInfoCast
	{
		internal static ConstructorInfo Cast(object value)
		{
			return (ConstructorInfo)value;
		}
	}

	internal sealed class SqlNullableCast
	{
		internal static INullable Cast(object value)
		{
			return (INullable)value;
		}
	}

	internal sealed class JsonConstructorAttributeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(JsonConstructorAttribute).TypeHandle;
		}
	}

	internal sealed class DateTimeEquality
	{
		internal static bool Equal(DateTime left, DateTime right)
		{
			// Same tick-only comparison as DateTimeInequality, but inverted.
			return left == right;
		}
	}

	internal sealed class GenericListDefinitionHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(IList<>).TypeHandle;
		}
	}

	internal sealed class NullableInt16Reset
	{
		internal static void Reset(ref Nullable<short> value)
		{
			value = null;
		}
	}

	internal sealed class JsonPositionArrayFactory
	{
		internal static JsonPosition[] Create(int length)
		{
			// Allocates the array only. Each JsonPosition element is its default value until it is
			// assigned.
			return new JsonPosition[length];
		}
	}

	internal sealed class AssemblyTryCast
	{
		internal static Assembly TryCast(object value)
		{
			return value as Assembly;
		}
	}

	internal sealed class DecimalHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(decimal).TypeHandle;
		}
	}

	internal sealed class JTokenToChar
	{
		internal static char Convert(JToken value)
		{
			return (char)value;
		}
	}

	internal sealed class JTokenToNullableGuid
	{
		internal static Nullable<Guid> Convert(JToken value)
		{
			return (Nullable<Guid>)value;
		}
	}

	internal sealed class DynamicWrapperBaseTryCast
	{
		internal static DynamicWrapperBase TryCast(object value)
		{
			return value as DynamicWrapperBase;
		}
	}

	internal sealed class MethodInfoCast
	{
		internal static MethodInfo Cast(object value)
		{
			return (MethodInfo)value;
		}
	}

	internal sealed class ConvertibleHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(IConvertible).TypeHandle;
		}
	}

	internal sealed class NullableUInt16Reset
	{
		internal static void Reset(ref Nullable<ushort> value)
		{
			value = null;
		}
	}

	internal sealed class JsonTokenHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(JsonToken).TypeHandle;
		}
	}

	internal sealed class AssemblyCast
	{
		internal static Assembly Cast(object value)
		{
			return (Assembly)value;
		}
	}

	internal sealed class DateTimeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(DateTime).TypeHandle;
		}
	}

	internal sealed class JTokenToNullableSByte
	{
		internal static Nullable<sbyte> Convert(JToken value)
		{
			return (Nullable<sbyte>)value;
		}
	}

	internal sealed class JTokenToGuid
	{
		internal static Guid Convert(JToken value)
		{
			return (Guid)value;
		}
	}

	internal sealed class DateParseHandlingReset
	{
		internal static void Reset(ref Nullable<DateParseHandling> value)
		{
			value = null;
		}
	}

	internal sealed class VoidHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			// typeof(void) yields a real Type, so this handle can be compared like any other.
			return typeof(void).TypeHandle;
		}
	}

	internal sealed class PrimitiveContractTryCast
	{
		internal static JsonPrimitiveContract TryCast(object value)
		{
			return value as JsonPrimitiveContract;
		}
	}

	internal sealed class CharHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(char).TypeHandle;
		}
	}

	internal sealed class JsonExtensionDataAttributeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(Newtonsoft.Json.JsonExtensionDataAttribute).TypeHandle;
		}
	}

	internal sealed class ComparableHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(IComparable).TypeHandle;
		}
	}

	internal sealed class NullableInt32Reset
	{
		internal static void Reset(ref Nullable<int> value)
		{
			value = null;
		}
	}

	internal sealed class WriterStateTableFactory
	{
		internal static JsonWriter.State[][] Create(int length)
		{
			// Allocates only the outer array of the jagged table. Every inner row is null until it
			// is assigned.
			return new JsonWriter.State[length][];
		}
	}

	internal sealed class Int32ArrayFactory
	{
		internal static int[] Create(int length)
		{
			return new int[length];
		}
	}

	internal sealed class JTokenToSByte
	{
		internal static sbyte Convert(JToken value)
		{
			return (sbyte)value;
		}
	}

	internal sealed class JTokenToUri
	{
		internal static Uri Convert(JToken value)
		{
			// Uses JToken's explicit conversion to Uri. The result is a reference type, so null
			// can come back without any cast failure.
			return (Uri)value;
		}
	}

	internal sealed class JObjectTryCast
	{
		internal static JObject TryCast(object value)
		{
			return value as JObject;
		}
	}

	internal sealed class FloatParseHandlingReset
	{
		internal static void Reset(ref Nullable<FloatParseHandling> value)
		{
			value = null;
		}
	}

	internal sealed class XmlDocumentHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(XmlDocument).TypeHandle;
		}
	}

	internal sealed class ObjectArrayHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(object[]).TypeHandle;
		}
	}

	internal sealed class WrappedCollectionCast
	{
		internal static IWrappedCollection Cast(object value)
		{
			return (IWrappedCollection)value;
		}
	}

	internal sealed class NullableCharHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(Nullable<char>).TypeHandle;
		}
	}

	internal sealed class NullValueHandlingReset
	{
		internal static void Reset(ref Nullable<NullValueHandling> value)
		{
			value = null;
		}
	}

	internal sealed class FormattableHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(IFormattable).TypeHandle;
		}
	}

	internal sealed class JArrayCast
	{
		internal static JArray Cast(object value)
		{
			return (JArray)value;
		}
	}

	internal sealed class NullableByteReset
	{
		internal static void Reset(ref Nullable<byte> value)
		{
			value = null;
		}
	}

	internal sealed class MemberInfoTryCast
	{
		internal static MemberInfo TryCast(object value)
		{
			return value as MemberInfo;
		}
	}

	internal sealed class DataTableHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(DataTable).TypeHandle;
		}
	}

	internal sealed class JTokenToNullableByte
	{
		internal static Nullable<byte> Convert(JToken value)
		{
			return (Nullable<byte>)value;
		}
	}

	internal sealed class JTokenToNullableTimeSpan
	{
		internal static TimeSpan? Convert(JToken value)
		{
			return (Nullable<TimeSpan>)value;
		}
	}

	internal sealed class PropertyChangedEventHandlerCast
	{
		internal static PropertyChangedEventHandler Cast(object value)
		{
			return (PropertyChangedEventHandler)value;
		}
	}

	internal sealed class XmlDocumentCast
	{
		internal static XmlDocument Cast(object value)
		{
			return (XmlDocument)value;
		}
	}

	internal sealed class JsonExceptionTryCast
	{
		internal static JsonException TryCast(object value)
		{
			return value as JsonException;
		}
	}

	internal sealed class ArrayContractTryCast
	{
		internal static JsonArrayContract TryCast(object value)
		{
			return value as JsonArrayContract;
		}
	}

	internal sealed class NullableBoolHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(Nullable<bool>).TypeHandle;
		}
	}

	internal sealed class ObjectCreationHandlingReset
	{
		internal static void Reset(ref Nullable<ObjectCreationHandling> value)
		{
			value = null;
		}
	}

	internal sealed class DictionaryWrapperDefinitionHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			// Handle of the open two-parameter definition DictionaryWrapper<,>, before any key or
			// value types are supplied.
			return typeof(DictionaryWrapper<,>).TypeHandle;
		}
	}

	internal sealed class NullableUInt32Reset
	{
		internal static void Reset(ref Nullable<uint> value)
		{
			value = null;
		}
	}

	internal sealed class StringEquality
	{
		internal static bool Equal(string left, string right)
		{
			// Ordinal content comparison through string's == operator. A null and an empty string
			// are not equal.
			return left == right;
		}
	}

	internal sealed class MemberInfoCast
	{
		internal static MemberInfo Cast(object value)
		{
			return (MemberInfo)value;
		}
	}

	internal sealed class Int64Handle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(long).TypeHandle;
		}
	}

	internal sealed class JTokenToByte
	{
		internal static byte Convert(JToken value)
		{
			return (byte)value;
		}
	}

	internal sealed class JTokenToTimeSpan
	{
		internal static TimeSpan Convert(JToken value)
		{
			return (TimeSpan)value;
		}
	}

	internal sealed class StreamingContextReset
	{
		internal static void Reset(ref StreamingContext value)
		{
			value = default(StreamingContext);
		}
	}

	internal sealed class EnumTryCast
	{
		internal static Enum TryCast(object value)
		{
			return value as Enum;
		}
	}

	internal sealed class JTokenReaderTryCast
	{
		internal static JTokenReader TryCast(object value)
		{
			return value as JTokenReader;
		}
	}

	internal sealed class SByteHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(sbyte).TypeHandle;
		}
	}

	internal sealed class OnErrorAttributeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(OnErrorAttribute).TypeHandle;
		}
	}

	internal sealed class ObjectDictionaryHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(Dictionary<object, object>).TypeHandle;
		}
	}

	internal sealed class EnumCast
	{
		internal static Enum Cast(object value)
		{
			return (Enum)value;
		}
	}

	internal sealed class NullableInt64Reset
	{
		internal static void Reset(ref Nullable<long> value)
		{
			value = null;
		}
	}

	internal sealed class FormattableTryCast
	{
		internal static IFormattable TryCast(object value)
		{
			return value as IFormattable;
		}
	}

	internal sealed class ModuleTryCast
	{
		internal static Module TryCast(object value)
		{
			return value as Module;
		}
	}

	internal sealed class DoubleHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(double).TypeHandle;
		}
	}

	internal sealed class JTokenToNullableInt16
	{
		internal static Nullable<short> Convert(JToken value)
		{
			return (Nullable<short>)value;
		}
	}

	internal sealed class UriTryCast
	{
		internal static Uri TryCast(object value)
		{
			return value as Uri;
		}
	}

	internal sealed class JArrayTryCast
	{
		internal static JArray TryCast(object value)
		{
			return value as JArray;
		}
	}

	internal sealed class ErrorEventHandlerCast
	{
		internal static EventHandler<Newtonsoft.Json.Serialization.ErrorEventArgs> Cast(object value)
		{
			return (EventHandler<Newtonsoft.Json.Serialization.ErrorEventArgs>)value;
		}
	}

	internal sealed class ObjectConcatenation
	{
		internal static string Concat(object first, object second, object third)
		{
			// String.Concat treats a null argument as empty and calls ToString on the others. For
			// example, (1, null, "x") gives "1x".
			return String.Concat(first, second, third);
		}
	}

	internal sealed class InternalWriterHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(JsonSerializerInternalWriter).TypeHandle;
		}
	}

	internal sealed class JTokenReaderCast
	{
		internal static JTokenReader Cast(object value)
		{
			return (JTokenReader)value;
		}
	}

	internal sealed class NullableSByteHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(Nullable<sbyte>).TypeHandle;
		}
	}

	internal sealed class StreamingContextHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(StreamingContext).TypeHandle;
		}
	}

	internal sealed class KeyValuePairDefinitionHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(KeyValuePair<,>).TypeHandle;
		}
	}

	internal sealed class KeyValuePairEnumerableCast
	{
		internal static IEnumerable<KeyValuePair<object, object>> Cast(object value)
		{
			// Succeeds only when the runtime type implements IEnumerable<KeyValuePair<object,
			// object>> exactly or by variance. Otherwise it throws InvalidCastException.
			return (IEnumerable<KeyValuePair<object, object>>)value;
		}
	}

	internal sealed class NullableUInt64Reset
	{
		internal static void Reset(ref Nullable<ulong> value)
		{
			value = null;
		}
	}

	internal sealed class FormattableCast
	{
		internal static IFormattable Cast(object value)
		{
			return (IFormattable)value;
		}
	}

	internal sealed class ModuleCast
	{
		internal static Module Cast(object value)
		{
			return (Module)value;
		}
	}

	internal sealed class BooleanHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(bool).TypeHandle;
		}
	}

	internal sealed class JTokenToInt16
	{
		internal static short Convert(JToken value)
		{
			return (short)value;
		}
	}

	internal sealed class JConstructorTryCast
	{
		internal static JConstructor TryCast(object value)
		{
			return value as JConstructor;
		}
	}

	internal sealed class CharToDecimal
	{
		internal static decimal Convert(char value)
		{
			// Converts the UTF-16 code unit to its numeric value. For example, 'A' gives 65m, not
			// a parsed digit.
			return (decimal)value;
		}
	}

	internal sealed class XmlNodeWrapperCast
	{
		internal static XmlNodeWrapper Cast(object value)
		{
			return (XmlNodeWrapper)value;
		}
	}

	internal sealed class JTokenTypeReset
	{
		internal static void Reset(ref Nullable<JTokenType> value)
		{
			value = null;
		}
	}

	internal sealed class PrimitiveContractCast
	{
		internal static JsonPrimitiveContract Cast(object value)
		{
			return (JsonPrimitiveContract)value;
		}
	}

	internal sealed class WrappedDictionaryCast
	{
		internal static IWrappedDictionary Cast(object value)
		{
			return (IWrappedDictionary)value;
		}
	}

	internal sealed class Int16Handle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(short).TypeHandle;
		}
	}

	internal sealed class ErrorContextHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(ErrorContext).TypeHandle;
		}
	}

	internal sealed class NullableSingleReset
	{
		internal static void Reset(ref Nullable<float> value)
		{
			value = null;
		}
	}

	internal sealed class ParameterInfoTryCast
	{
		internal static ParameterInfo TryCast(object value)
		{
			return value as ParameterInfo;
		}
	}

	internal sealed class DataTableTryCast
	{
		internal static DataTable TryCast(object value)
		{
			return value as DataTable;
		}
	}

	internal sealed class JTokenToNullableUInt16
	{
		internal static Nullable<ushort> Convert(JToken value)
		{
			return (Nullable<ushort>)value;
		}
	}

	internal sealed class ByteArrayTryCast
	{
		internal static byte[] TryCast(object value)
		{
			return value as byte[];
		}
	}

	internal sealed class BsonObjectIdHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(BsonObjectId).TypeHandle;
		}
	}

	internal sealed class DecimalSubtraction
	{
		internal static decimal Subtract(decimal left, decimal right)
		{
			// Decimal subtraction throws OverflowException when the result is out of range instead
			// of wrapping around.
			return left - right;
		}
	}

	internal sealed class XmlAttributeTryCast
	{
		internal static XmlAttribute TryCast(object value)
		{
			return value as XmlAttribute;
		}
	}

	internal sealed class UriInequality
	{
		internal static bool NotEqual(Uri left, Uri right)
		{
			// Uses Uri's overloaded != operator, which compares the URIs' values rather than
			// object references.
			return left != right;
		}
	}

	internal sealed class WrappedDictionaryTryCast
	{
		internal static IWrappedDictionary TryCast(object value)
		{
			return value as IWrappedDictionary;
		}
	}

	internal sealed class DBNullHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(DBNull).TypeHandle;
		}
	}

	internal sealed class NullableInt16Handle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(Nullable<short>).TypeHandle;
		}
	}

	internal sealed class ReferenceConverterTryCast
	{
		internal static ReferenceConverter TryCast(object value)
		{
			return value as ReferenceConverter;
		}
	}

	internal sealed class JPropertyHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(JProperty).TypeHandle;
		}
	}

	internal sealed class NullableDoubleReset
	{
		internal static void Reset(ref Nullable<double> value)
		{
			value = null;
		}
	}

	internal sealed class ByteArrayFactory
	{
		internal static byte[] Create(int length)
		{
			// Returns a zeroed buffer of the given length. A negative length throws
			// OverflowException.
			return new byte[length];
		}
	}

	internal sealed class ParameterInfoCast
	{
		internal static ParameterInfo Cast(object value)
		{
			return (ParameterInfo)value;
		}
	}

	internal sealed class DataTableCast
	{
		internal static DataTable Cast(object value)
		{
			return (DataTable)value;
		}
	}

	internal sealed class JTokenToUInt16
	{
		internal static ushort Convert(JToken value)
		{
			return (ushort)value;
		}
	}

	internal sealed class BsonObjectIdCast
	{
		internal static BsonObjectId Cast(object value)
		{
			return (BsonObjectId)value;
		}
	}

	internal sealed class StringReferenceReset
	{
		internal static void Reset(ref StringReference value)
		{
			// Resets the StringReference to default, which sets its fields to null and zero
			// through the ref.
			value = default(StringReference);
		}
	}

	internal sealed class XmlAttributeCast
	{
		internal static XmlAttribute Cast(object value)
		{
			return (XmlAttribute)value;
		}
	}

	internal sealed class InternalSerializerTryCast
	{
		internal static JsonSerializerInternalBase TryCast(object value)
		{
			return value as JsonSerializerInternalBase;
		}
	}

	internal sealed class TypeNameHandlingReset
	{
		internal static void Reset(ref Nullable<TypeNameHandling> value)
		{
			value = null;
		}
	}

	internal sealed class JRawHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(JRaw).TypeHandle;
		}
	}

	internal sealed class UInt16Handle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(ushort).TypeHandle;
		}
	}

	internal sealed class SerializableHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(ISerializable).TypeHandle;
		}
	}

	internal sealed class NullableDateTimeReset
	{
		internal static void Reset(ref Nullable<DateTime> value)
		{
			value = null;
		}
	}

	internal sealed class StringConcatenation
	{
		internal static string Concat(string first, string second)
		{
			// The + operator treats null as empty, so ("a", null) gives "a" and (null, null) gives
			// an empty string.
			return first + second;
		}
	}

	internal sealed class AttributeProviderCast
	{
		internal static ICustomAttributeProvider Cast(object value)
		{
			return (ICustomAttributeProvider)value;
		}
	}

	internal sealed class ContractResolverTryCast
	{
		internal static DefaultContractResolver TryCast(object value)
		{
			return value as DefaultContractResolver;
		}
	}

	internal sealed class JTokenToNullableInt32
	{
		internal static Nullable<int> Convert(JToken value)
		{
			return (Nullable<int>)value;
		}
	}

	internal sealed class JPropertyTryCast
	{
		internal static JProperty TryCast(object value)
		{
			return value as JProperty;
		}
	}

	internal sealed class BsonWriterTryCast
	{
		internal static BsonWriter TryCast(object value)
		{
			return value as BsonWriter;
		}
	}

	internal sealed class XmlElementCast
	{
		internal static XmlElement Cast(object value)
		{
			return (XmlElement)value;
		}
	}

	internal sealed class InternalSerializerCast
	{
		internal static JsonSerializerInternalBase Cast(object value)
		{
			return (JsonSerializerInternalBase)value;
		}
	}

	internal sealed class WrappedCollectionTryCast
	{
		internal static IWrappedCollection TryCast(object value)
		{
			return value as IWrappedCollection;
		}
	}

	internal sealed class DecimalComparison
	{
		internal static bool LessThan(decimal left, decimal right)
		{
			// A strict comparison, so equal values return false. For example, 1.0m and 1.00m
			// compare as equal even though they have different scales.
			return left < right;
		}
	}

	internal sealed class NullableUInt16Handle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(Nullable<ushort>).TypeHandle;
		}
	}

	internal sealed class SerializationInfoHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			return typeof(SerializationInfo).TypeHandle;
		}
	}

	internal sealed class NullableDecimalReset
	{
		internal static void Reset(ref Nullable<decimal> value)
		{
			value = null;
		}
	}

	internal sealed class ThreeStringConcatenation
	{
		internal static string Concat(string first, string second, string third)
		{
			// Joins the three strings in order, with each null treated as empty.
			return first + second + third;
		}
	}

	internal sealed class DataRowCast
	{
		internal static DataRow Cast(object value)
		{
			return (DataRow)value;
		}
	}

	internal sealed class JTokenToInt32
	{
		internal static int Convert(JToken value)
		{
			// Uses JToken's explicit conversion to int. Acceptance and range checks happen inside
			// that operator.
			return (int)value;
		}
	}

	internal sealed class JValueTryCast
	{
		internal static JValue TryCast(object value)
		{
			return value as JValue;
		}
	}

	internal sealed class BsonObjectTryCast
	{
		internal static BsonObject TryCast(object value)
		{
			return value as BsonObject;
		}
	}

	internal sealed class NullableDateTimeHandle
	{
		internal static RuntimeTypeHandle Get()
		{
			// Handle of the closed type Nullable<DateTime>, distinct from the DateTime handle that
			// DateTimeHandle returns.
			return typeof(Nullable<DateTime>).TypeHandle;
		}
	}
}
