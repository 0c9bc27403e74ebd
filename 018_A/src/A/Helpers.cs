#pragma warning disable 1591, 0612, 3021

namespace A
{
  /// <summary>
  /// Uses a direct cast, so passing any other node kind, such as an XmlElement, throws
  /// InvalidCastException. A null argument comes back as null because the target is a reference
  /// type.
  /// </summary>
  internal sealed class CastToXmlDeclaration
  {
    internal static System.Xml.XmlDeclaration Self(object value)
    {
      return (System.Xml.XmlDeclaration)value;
    }
  }

  /// <summary>
  /// Uses `as`, so the result is null both for a null argument and for a serializer of any other
  /// type; callers must null-check. CastToJsonSerializerProxy further down is the variant that
  /// throws instead.
  /// </summary>
  internal sealed class AsJsonSerializerProxy
  {
    internal static Newtonsoft.Json.Serialization.JsonSerializerProxy Self(object value)
    {
      return value as Newtonsoft.Json.Serialization.JsonSerializerProxy;
    }
  }

  /// <summary>
  /// Returns null for other contract kinds, such as an array or dictionary contract, so it doubles
  /// as a type test. CastToJsonObjectContract is the throwing counterpart.
  /// </summary>
  internal sealed class AsJsonObjectContract
  {
    internal static Newtonsoft.Json.Serialization.JsonObjectContract Self(object value)
    {
      return value as Newtonsoft.Json.Serialization.JsonObjectContract;
    }
  }

  internal sealed class AddDecimal
  {
    /// <summary>
    /// Decimal addition is always checked: a sum beyond decimal.MaxValue throws OverflowException
    /// rather than wrapping. It is also exact in base ten, so 0.1m + 0.2m yields exactly 0.3m.
    /// </summary>
    internal static decimal Self(decimal left, decimal right)
    {
      return left + right;
    }
  }

  internal sealed class NullableInt32TypeHandle
  {
    /// <summary>
    /// Yields the handle of Nullable&lt;int&gt;, which differs from the handle of int itself. Code
    /// that must accept both has to compare against both handles. Type.GetTypeFromHandle turns the
    /// handle back into typeof(int?).
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(int?).TypeHandle;
    }
  }

  internal sealed class OnSerializingAttributeTypeHandle
  {
    /// <summary>
    /// Lets callers compare an attribute's type handle, or the Type obtained through
    /// Type.GetTypeFromHandle, against the serialization callback attribute that runs before an
    /// object is serialized.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.Runtime.Serialization.OnSerializingAttribute).TypeHandle;
    }
  }

  internal sealed class ResetNullableJsonSchemaType
  {
    /// <summary>
    /// Writes through the ref parameter, so the caller's own variable changes; afterwards HasValue
    /// is false, which is distinct from holding any enum member.
    /// </summary>
    internal static void Self(ref Newtonsoft.Json.Schema.JsonSchemaType? value)
    {
      value = default(Newtonsoft.Json.Schema.JsonSchemaType?);
    }
  }

  internal sealed class ResetNullableGuid
  {
    /// <summary>
    /// Leaves the caller's variable with no value at all (HasValue false), unlike ResetGuid below,
    /// which stores the default Guid.
    /// </summary>
    internal static void Self(ref System.Guid? value)
    {
      value = default(System.Guid?);
    }
  }

  internal sealed class CastToFieldInfo
  {
    /// <summary>
    /// Throws for other member kinds such as a PropertyInfo; AsFieldInfo is the non-throwing form
    /// that returns null instead.
    /// </summary>
    internal static System.Reflection.FieldInfo Self(object value)
    {
      return (System.Reflection.FieldInfo)value;
    }
  }

  internal sealed class CastToDataColumn
  {
    /// <summary>
    /// A cast only, with no lookup by column name: the argument must already be a DataColumn or
    /// null.
    /// </summary>
    internal static System.Data.DataColumn Self(object value)
    {
      return (System.Data.DataColumn)value;
    }
  }

  internal sealed class ToNullableUInt32
  {
    /// <summary>
    /// Goes through JToken's explicit conversion operator, so the library decides how the token
    /// becomes a number. A null argument yields null instead of throwing, while a token it cannot
    /// convert still raises an exception.
    /// </summary>
    internal static uint? Self(Newtonsoft.Json.Linq.JToken value)
    {
      return (uint?)value;
    }
  }

  internal sealed class CastToTokenList
  {
    /// <summary>
    /// Interface cast: any object implementing IList&lt;JToken&gt;, such as a List&lt;JToken&gt;,
    /// passes. An object that only implements the non-generic IList fails.
    /// </summary>
    internal static System.Collections.Generic.IList<Newtonsoft.Json.Linq.JToken> Self(object value)
    {
      return (System.Collections.Generic.IList<Newtonsoft.Json.Linq.JToken>)value;
    }
  }

  internal sealed class CastToXmlDocumentType
  {
    /// <summary>
    /// Succeeds only for the DOCTYPE node type; an XmlDeclaration or an element throws
    /// InvalidCastException.
    /// </summary>
    internal static System.Xml.XmlDocumentType Self(object value)
    {
      return (System.Xml.XmlDocumentType)value;
    }
  }

  internal sealed class CastToJsonSerializerProxy
  {
    /// <summary>
    /// Throws when the serializer passed in is not this proxy type, in contrast to
    /// AsJsonSerializerProxy above, which returns null.
    /// </summary>
    internal static Newtonsoft.Json.Serialization.JsonSerializerProxy Self(object value)
    {
      return (Newtonsoft.Json.Serialization.JsonSerializerProxy)value;
    }
  }

  internal sealed class ResetNullableRequired
  {
    /// <summary>
    /// After the call the variable is null, meaning no requirement level is set, which differs from
    /// holding any Required member.
    /// </summary>
    internal static void Self(ref Newtonsoft.Json.Required? value)
    {
      value = default(Newtonsoft.Json.Required?);
    }
  }

  internal sealed class Int64ToDecimal
  {
    /// <summary>
    /// Conversion from long to decimal is implicit and exact. long.MaxValue, 9223372036854775807,
    /// has 19 digits, well within decimal's 28 to 29 significant digits, so nothing rounds or
    /// throws.
    /// </summary>
    internal static decimal Self(long value)
    {
      return (decimal)value;
    }
  }

  internal sealed class ByteTypeHandle
  {
    /// <summary>
    /// Handle of the non-nullable byte; NullableByteTypeHandle is the separate handle for byte?.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(byte).TypeHandle;
    }
  }

  internal sealed class OnSerializedAttributeTypeHandle
  {
    /// <summary>
    /// Handle of the callback attribute that marks a method to run after an object has been
    /// serialized.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.Runtime.Serialization.OnSerializedAttribute).TypeHandle;
    }
  }

  internal sealed class ResetNullableTimeSpan
  {
    /// <summary>
    /// Resets to null, not to TimeSpan.Zero; a later HasValue check tells the two apart.
    /// </summary>
    internal static void Self(ref System.TimeSpan? value)
    {
      value = default(System.TimeSpan?);
    }
  }

  internal sealed class CastToJConstructor
  {
    /// <summary>
    /// Throws InvalidCastException for other container tokens such as a JObject or JArray.
    /// </summary>
    internal static Newtonsoft.Json.Linq.JConstructor Self(object value)
    {
      return (Newtonsoft.Json.Linq.JConstructor)value;
    }
  }

  internal sealed class AsDisposable
  {
    /// <summary>
    /// Returns null for objects that do not implement IDisposable, so a caller can skip disposal
    /// with a single null check instead of a type test.
    /// </summary>
    internal static System.IDisposable Self(object value)
    {
      return value as System.IDisposable;
    }
  }

  internal sealed class ToUInt32
  {
    /// <summary>
    /// Non-nullable counterpart of ToNullableUInt32: with no null result available, a null or
    /// unconvertible token makes the library's conversion throw.
    /// </summary>
    internal static uint Self(Newtonsoft.Json.Linq.JToken value)
    {
      return (uint)value;
    }
  }

  internal sealed class NewJTokenTypeArray
  {
    /// <summary>
    /// Elements start at the enum's zero value. A length of 0 gives an empty array, and a negative
    /// length throws OverflowException.
    /// </summary>
    internal static Newtonsoft.Json.Linq.JTokenType[] Self(int length)
    {
      return new Newtonsoft.Json.Linq.JTokenType[length];
    }
  }

  internal sealed class CastToBsonObject
  {
    /// <summary>
    /// The argument must already be a BSON object node; other BSON node types throw.
    /// </summary>
    internal static Newtonsoft.Json.Bson.BsonObject Self(object value)
    {
      return (Newtonsoft.Json.Bson.BsonObject)value;
    }
  }

  internal sealed class ObjectTypeHandle
  {
    /// <summary>
    /// Handle of System.Object; an exact handle comparison matches only object itself, not the
    /// types derived from it.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(object).TypeHandle;
    }
  }

  internal sealed class XmlNodeTypeHandle
  {
    /// <summary>
    /// Handle of the XmlNode base class only. Comparing handles exactly will not match XmlElement
    /// or other subclasses; subtype checks need IsAssignableFrom on the Type.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.Xml.XmlNode).TypeHandle;
    }
  }

  internal sealed class NewStringArray
  {
    /// <summary>
    /// Entries start as null, not as empty strings. A negative length throws OverflowException.
    /// </summary>
    internal static string[] Self(int length)
    {
      return new string[length];
    }
  }

  internal sealed class AsComponentConverter
  {
    /// <summary>
    /// Null for every TypeConverter that is not a ComponentConverter or derived from it, as well as
    /// for null input.
    /// </summary>
    internal static System.ComponentModel.ComponentConverter Self(object value)
    {
      return value as System.ComponentModel.ComponentConverter;
    }
  }

  internal sealed class DivideDecimal
  {
    /// <summary>
    /// A zero divisor throws DivideByZeroException, and a quotient beyond decimal's range throws
    /// OverflowException. Otherwise the result is rounded to decimal precision: 1m / 3m gives
    /// 0.3333333333333333333333333333, which has 28 threes.
    /// </summary>
    internal static decimal Self(decimal left, decimal right)
    {
      return left / right;
    }
  }

  internal sealed class NullableByteTypeHandle
  {
    /// <summary>
    /// Handle of byte?, distinct from ByteTypeHandle's plain byte.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(byte?).TypeHandle;
    }
  }

  internal sealed class OnDeserializingAttributeTypeHandle
  {
    /// <summary>
    /// Handle of the callback attribute for methods run before an object is populated from input.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.Runtime.Serialization.OnDeserializingAttribute).TypeHandle;
    }
  }

  internal sealed class CastToJsonObjectContract
  {
    /// <summary>
    /// Throwing variant of AsJsonObjectContract: an array, string or dictionary contract raises
    /// InvalidCastException.
    /// </summary>
    internal static Newtonsoft.Json.Serialization.JsonObjectContract Self(object value)
    {
      return (Newtonsoft.Json.Serialization.JsonObjectContract)value;
    }
  }

  internal sealed class CastToUri
  {
    /// <summary>
    /// Performs no parsing: a string holding URI text is not a Uri, so the cast throws. Only an
    /// existing Uri instance or null passes.
    /// </summary>
    internal static System.Uri Self(object value)
    {
      return (System.Uri)value;
    }
  }

  internal sealed class CastToJProperty
  {
    /// <summary>
    /// Fails for a JObject or JValue; only a name/value pair token passes.
    /// </summary>
    internal static Newtonsoft.Json.Linq.JProperty Self(object value)
    {
      return (Newtonsoft.Json.Linq.JProperty)value;
    }
  }

  internal sealed class SqlBinaryTypeHandle
  {
    /// <summary>
    /// SqlBinary is a struct, so this handle differs from NullableSqlBinaryTypeHandle's handle for
    /// SqlBinary?.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.Data.SqlTypes.SqlBinary).TypeHandle;
    }
  }

  internal sealed class ToNullableInt64
  {
    /// <summary>
    /// Nullable conversion: a null argument yields null; other tokens go through the library's
    /// conversion to long.
    /// </summary>
    internal static long? Self(Newtonsoft.Json.Linq.JToken value)
    {
      return (long?)value;
    }
  }

  internal sealed class AsJToken
  {
    /// <summary>
    /// Null for any non-token object, which lets callers branch between token input and plain CLR
    /// values.
    /// </summary>
    internal static Newtonsoft.Json.Linq.JToken Self(object value)
    {
      return value as Newtonsoft.Json.Linq.JToken;
    }
  }

  internal sealed class CastToBsonArray
  {
    /// <summary>
    /// Succeeds only for the BSON array node type.
    /// </summary>
    internal static Newtonsoft.Json.Bson.BsonArray Self(object value)
    {
      return (Newtonsoft.Json.Bson.BsonArray)value;
    }
  }

  internal sealed class JObjectTypeHandle
  {
    /// <summary>
    /// Handle of JObject alone; a JArray, or the JToken base, has its own handle.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(Newtonsoft.Json.Linq.JObject).TypeHandle;
    }
  }

  internal sealed class ConcatStrings
  {
    /// <summary>
    /// A null array throws ArgumentNullException, null entries act as empty strings, and an empty
    /// array gives an empty string. Example: { "a", null, "b" } yields "ab".
    /// </summary>
    internal static string Self(string[] values)
    {
      return string.Concat(values);
    }
  }

  internal sealed class TypeConverterTypeHandle
  {
    /// <summary>
    /// Handle of the TypeConverter base class; exact comparison will not match derived converters.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.ComponentModel.TypeConverter).TypeHandle;
    }
  }

  internal sealed class AsArray
  {
    /// <summary>
    /// Matches arrays of any element type or rank, such as int[] or string[,]; a List&lt;T&gt; is
    /// not an array and gives null.
    /// </summary>
    internal static System.Array Self(object value)
    {
      return value as System.Array;
    }
  }

  internal sealed class UInt32TypeHandle
  {
    /// <summary>
    /// Handle of uint; its nullable form has the separate NullableUInt32TypeHandle.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(uint).TypeHandle;
    }
  }

  internal sealed class OnDeserializedAttributeTypeHandle
  {
    /// <summary>
    /// Handle of the callback attribute for methods run after an object has been populated from
    /// input.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.Runtime.Serialization.OnDeserializedAttribute).TypeHandle;
    }
  }

  internal sealed class NewJsonSchemaModelArray
  {
    /// <summary>
    /// Elements start null; the caller fills each slot.
    /// </summary>
    internal static Newtonsoft.Json.Schema.JsonSchemaModel[] Self(int length)
    {
      return new Newtonsoft.Json.Schema.JsonSchemaModel[length];
    }
  }

  internal sealed class AsJsonArrayAttribute
  {
    /// <summary>
    /// Null when the attribute is any other kind, such as a JsonObjectAttribute.
    /// </summary>
    internal static Newtonsoft.Json.JsonArrayAttribute Self(object value)
    {
      return value as Newtonsoft.Json.JsonArrayAttribute;
    }
  }

  internal sealed class CastToByteArray
  {
    /// <summary>
    /// A reference cast: the same array object comes back, not a copy, so writes through the result
    /// change the original bytes.
    /// </summary>
    internal static byte[] Self(object value)
    {
      return (byte[])value;
    }
  }

  internal sealed class CastToJValue
  {
    /// <summary>
    /// Only primitive-value tokens pass; a JObject or JArray throws InvalidCastException.
    /// </summary>
    internal static Newtonsoft.Json.Linq.JValue Self(object value)
    {
      return (Newtonsoft.Json.Linq.JValue)value;
    }
  }

  internal sealed class NullableSqlBinaryTypeHandle
  {
    /// <summary>
    /// Handle of Nullable&lt;SqlBinary&gt;, separate from SqlBinaryTypeHandle.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.Data.SqlTypes.SqlBinary?).TypeHandle;
    }
  }

  internal sealed class ToInt64
  {
    /// <summary>
    /// Non-nullable conversion: a null or unconvertible token throws inside the library's operator
    /// rather than yielding a value.
    /// </summary>
    internal static long Self(Newtonsoft.Json.Linq.JToken value)
    {
      return (long)value;
    }
  }

  internal sealed class JTokenTypeHandle
  {
    /// <summary>
    /// Handle of the abstract JToken base; concrete token classes such as JValue have different
    /// handles.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(Newtonsoft.Json.Linq.JToken).TypeHandle;
    }
  }

  internal sealed class NewJTokenArray
  {
    /// <summary>
    /// Every slot starts null.
    /// </summary>
    internal static Newtonsoft.Json.Linq.JToken[] Self(int length)
    {
      return new Newtonsoft.Json.Linq.JToken[length];
    }
  }

  internal sealed class CastToIXmlElement
  {
    /// <summary>
    /// A cast to the library's XML element abstraction; other node wrappers fail.
    /// </summary>
    internal static Newtonsoft.Json.Converters.IXmlElement Self(object value)
    {
      return (Newtonsoft.Json.Converters.IXmlElement)value;
    }
  }

  internal sealed class DataSetTypeHandle
  {
    /// <summary>
    /// Handle of DataSet, which can be compared against a value's type handle before deciding how
    /// to treat it.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.Data.DataSet).TypeHandle;
    }
  }

  internal sealed class ResetNullableReferenceLoopHandling
  {
    /// <summary>
    /// Null here means no loop-handling choice is set, which is distinct from every enum member.
    /// </summary>
    internal static void Self(ref Newtonsoft.Json.ReferenceLoopHandling? value)
    {
      value = default(Newtonsoft.Json.ReferenceLoopHandling?);
    }
  }

  internal sealed class AsCollection
  {
    /// <summary>
    /// Tests for the non-generic ICollection only. A HashSet&lt;T&gt;, which implements
    /// ICollection&lt;T&gt; but not ICollection, gives null.
    /// </summary>
    internal static System.Collections.ICollection Self(object value)
    {
      return value as System.Collections.ICollection;
    }
  }

  internal sealed class NullableUInt32TypeHandle
  {
    /// <summary>
    /// Handle of uint?, not uint.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(uint?).TypeHandle;
    }
  }

  internal sealed class CastToValidationEventHandler
  {
    /// <summary>
    /// Delegate types do not convert into one another even with identical signatures, so only this
    /// exact handler type, or null, passes.
    /// </summary>
    internal static Newtonsoft.Json.Schema.ValidationEventHandler Self(object value)
    {
      return (Newtonsoft.Json.Schema.ValidationEventHandler)value;
    }
  }

  internal sealed class FlagsAttributeTypeHandle
  {
    /// <summary>
    /// Handle of FlagsAttribute, usable for testing whether an enum type carries that attribute.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.FlagsAttribute).TypeHandle;
    }
  }

  internal sealed class AsConvertible
  {
    /// <summary>
    /// Boxed primitives and strings come back as IConvertible; a Guid does not implement the
    /// interface and yields null.
    /// </summary>
    internal static System.IConvertible Self(object value)
    {
      return value as System.IConvertible;
    }
  }

  internal sealed class ResetNullableJsonToken
  {
    /// <summary>
    /// Resets to null, meaning no token type is recorded.
    /// </summary>
    internal static void Self(ref Newtonsoft.Json.JsonToken? value)
    {
      value = default(Newtonsoft.Json.JsonToken?);
    }
  }

  internal sealed class AsPropertyInfo
  {
    /// <summary>
    /// Null for fields, methods and other members, which lets one MemberInfo be tested for being a
    /// property.
    /// </summary>
    internal static System.Reflection.PropertyInfo Self(object value)
    {
      return value as System.Reflection.PropertyInfo;
    }
  }

  internal sealed class ToNullableUInt64
  {
    /// <summary>
    /// Nullable counterpart of ToUInt64: null input gives null instead of an exception.
    /// </summary>
    internal static ulong? Self(Newtonsoft.Json.Linq.JToken value)
    {
      return (ulong?)value;
    }
  }

  internal sealed class CastToJToken
  {
    /// <summary>
    /// Fails for any non-token object, such as a plain string.
    /// </summary>
    internal static Newtonsoft.Json.Linq.JToken Self(object value)
    {
      return (Newtonsoft.Json.Linq.JToken)value;
    }
  }

  internal sealed class ConcatFourStrings
  {
    /// <summary>
    /// String + treats null operands as empty: ("a", null, "b", "c") gives "abc". With no array
    /// argument there is no ArgumentNullException case, unlike ConcatStrings.
    /// </summary>
    internal static string Self(string first, string second, string third, string fourth)
    {
      return first + second + third + fourth;
    }
  }

  internal sealed class CastToDataSet
  {
    /// <summary>
    /// The argument must already be a DataSet; a DataTable throws.
    /// </summary>
    internal static System.Data.DataSet Self(object value)
    {
      return (System.Data.DataSet)value;
    }
  }

  internal sealed class CastToJsonArrayContract
  {
    /// <summary>
    /// Throws for object, string or dictionary contracts.
    /// </summary>
    internal static Newtonsoft.Json.Serialization.JsonArrayContract Self(object value)
    {
      return (Newtonsoft.Json.Serialization.JsonArrayContract)value;
    }
  }

  internal sealed class NullableInt64TypeHandle
  {
    /// <summary>
    /// Handle of long?, separate from long's handle.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(long?).TypeHandle;
    }
  }

  internal sealed class AsVersion
  {
    /// <summary>
    /// Returns null rather than parsing: a string such as "1.2" is not a Version.
    /// </summary>
    internal static System.Version Self(object value)
    {
      return value as System.Version;
    }
  }

  internal sealed class CastToJsonISerializableContract
  {
    /// <summary>
    /// Throws unless the contract is the library's contract for ISerializable types.
    /// </summary>
    internal static Newtonsoft.Json.Serialization.JsonISerializableContract Self(object value)
    {
      return (Newtonsoft.Json.Serialization.JsonISerializableContract)value;
    }
  }

  internal sealed class CastToConvertible
  {
    /// <summary>
    /// Throwing form of AsConvertible: a Guid, which lacks IConvertible, raises
    /// InvalidCastException.
    /// </summary>
    internal static System.IConvertible Self(object value)
    {
      return (System.IConvertible)value;
    }
  }

  internal sealed class AsJContainer
  {
    /// <summary>
    /// Object, array, property and constructor tokens derive from JContainer and pass; a JValue
    /// yields null.
    /// </summary>
    internal static Newtonsoft.Json.Linq.JContainer Self(object value)
    {
      return value as Newtonsoft.Json.Linq.JContainer;
    }
  }

  internal sealed class CastToEventInfo
  {
    /// <summary>
    /// Throws for fields, properties and methods.
    /// </summary>
    internal static System.Reflection.EventInfo Self(object value)
    {
      return (System.Reflection.EventInfo)value;
    }
  }

  internal sealed class ToUInt64
  {
    /// <summary>
    /// A null or unconvertible token makes the library's operator throw.
    /// </summary>
    internal static ulong Self(Newtonsoft.Json.Linq.JToken value)
    {
      return (ulong)value;
    }
  }

  internal sealed class AsCustomTypeDescriptor
  {
    /// <summary>
    /// Null for objects without custom type description, so callers can fall back to ordinary
    /// reflection.
    /// </summary>
    internal static System.ComponentModel.ICustomTypeDescriptor Self(object value)
    {
      return value as System.ComponentModel.ICustomTypeDescriptor;
    }
  }

  internal sealed class CastToTraceListener
  {
    /// <summary>
    /// Succeeds for any TraceListener subclass.
    /// </summary>
    internal static System.Diagnostics.TraceListener Self(object value)
    {
      return (System.Diagnostics.TraceListener)value;
    }
  }

  internal sealed class CastToArray
  {
    /// <summary>
    /// Throwing variant of AsArray, for callers that already know the value is an array.
    /// </summary>
    internal static System.Array Self(object value)
    {
      return (System.Array)value;
    }
  }

  internal sealed class UInt64TypeHandle
  {
    /// <summary>
    /// Handle of ulong; NullableUInt64TypeHandle covers ulong?.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(ulong).TypeHandle;
    }
  }

  internal sealed class VersionTypeHandle
  {
    /// <summary>
    /// Handle of System.Version.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.Version).TypeHandle;
    }
  }

  internal sealed class CastToJsonConverter
  {
    /// <summary>
    /// JsonConverter is abstract, so every derived converter passes; only non-converters throw.
    /// </summary>
    internal static Newtonsoft.Json.JsonConverter Self(object value)
    {
      return (Newtonsoft.Json.JsonConverter)value;
    }
  }

  internal sealed class StringTypeHandle
  {
    /// <summary>
    /// Handle of string.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(string).TypeHandle;
    }
  }

  internal sealed class NewObjectArray
  {
    /// <summary>
    /// Elements start null. A negative length throws OverflowException.
    /// </summary>
    internal static object[] Self(int length)
    {
      return new object[length];
    }
  }

  internal sealed class GenericIDictionaryTypeHandle
  {
    /// <summary>
    /// Handle of the open definition IDictionary&lt;,&gt;. A constructed Dictionary&lt;string,
    /// int&gt; has a different handle and is not this interface's definition even after
    /// GetGenericTypeDefinition, so matching requires walking its interfaces.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.Collections.Generic.IDictionary<,>).TypeHandle;
    }
  }

  internal sealed class NewCharArray
  {
    /// <summary>
    /// Elements start as '\0'. A zero length gives an empty buffer.
    /// </summary>
    internal static char[] Self(int length)
    {
      return new char[length];
    }
  }

  internal sealed class ToNullableSingle
  {
    /// <summary>
    /// Null input gives null; otherwise the library narrows the number to float.
    /// </summary>
    internal static float? Self(Newtonsoft.Json.Linq.JToken value)
    {
      return (float?)value;
    }
  }

  internal sealed class AsJsonLineInfo
  {
    /// <summary>
    /// Null when the object does not report line and position, so position details must be
    /// optional.
    /// </summary>
    internal static Newtonsoft.Json.IJsonLineInfo Self(object value)
    {
      return value as Newtonsoft.Json.IJsonLineInfo;
    }
  }

  internal sealed class CastToList
  {
    /// <summary>
    /// Cast to the non-generic IList; a type implementing only IList&lt;T&gt; fails.
    /// </summary>
    internal static System.Collections.IList Self(object value)
    {
      return (System.Collections.IList)value;
    }
  }

  internal sealed class CastToBsonString
  {
    /// <summary>
    /// Only the BSON string node passes.
    /// </summary>
    internal static Newtonsoft.Json.Bson.BsonString Self(object value)
    {
      return (Newtonsoft.Json.Bson.BsonString)value;
    }
  }

  internal sealed class CastToJsonStringContract
  {
    /// <summary>
    /// Throws for every contract other than the string contract.
    /// </summary>
    internal static Newtonsoft.Json.Serialization.JsonStringContract Self(object value)
    {
      return (Newtonsoft.Json.Serialization.JsonStringContract)value;
    }
  }

  internal sealed class NullableUInt64TypeHandle
  {
    /// <summary>
    /// Handle of ulong?.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(ulong?).TypeHandle;
    }
  }

  internal sealed class GenericDictionaryTypeHandle
  {
    /// <summary>
    /// Handle of the open Dictionary&lt;,&gt; definition; compare it against
    /// GetGenericTypeDefinition() of a constructed dictionary type.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.Collections.Generic.Dictionary<,>).TypeHandle;
    }
  }

  internal sealed class AsJsonDictionaryAttribute
  {
    /// <summary>
    /// Null for other attribute kinds.
    /// </summary>
    internal static Newtonsoft.Json.JsonDictionaryAttribute Self(object value)
    {
      return value as Newtonsoft.Json.JsonDictionaryAttribute;
    }
  }

  internal sealed class JsonSchemaTypeTypeHandle
  {
    /// <summary>
    /// Handle of the schema type enum itself, not its nullable form.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(Newtonsoft.Json.Schema.JsonSchemaType).TypeHandle;
    }
  }

  internal sealed class ResetDateTime
  {
    /// <summary>
    /// Non-nullable, so it cannot become null: the variable receives default(DateTime), equal to
    /// DateTime.MinValue with Kind Unspecified.
    /// </summary>
    internal static void Self(ref System.DateTime value)
    {
      value = default(System.DateTime);
    }
  }

  internal sealed class IDictionaryTypeHandle
  {
    /// <summary>
    /// Handle of the non-generic IDictionary, distinct from the open IDictionary&lt;,&gt; above.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.Collections.IDictionary).TypeHandle;
    }
  }

  internal sealed class ToSingle
  {
    /// <summary>
    /// Converting to float may lose precision; 0.1 becomes the nearest float, about 0.100000001.
    /// </summary>
    internal static float Self(Newtonsoft.Json.Linq.JToken value)
    {
      return (float)value;
    }
  }

  internal sealed class CastToJObject
  {
    /// <summary>
    /// Fails for arrays and primitive-value tokens.
    /// </summary>
    internal static Newtonsoft.Json.Linq.JObject Self(object value)
    {
      return (Newtonsoft.Json.Linq.JObject)value;
    }
  }

  internal sealed class ResetNullableFormatting
  {
    /// <summary>
    /// Resets to null, meaning no formatting choice is set.
    /// </summary>
    internal static void Self(ref Newtonsoft.Json.Formatting? value)
    {
      value = default(Newtonsoft.Json.Formatting?);
    }
  }

  internal sealed class CastToIXmlDeclaration
  {
    /// <summary>
    /// Cast to the library's XML declaration abstraction, not System.Xml's own class.
    /// </summary>
    internal static Newtonsoft.Json.Converters.IXmlDeclaration Self(object value)
    {
      return (Newtonsoft.Json.Converters.IXmlDeclaration)value;
    }
  }

  internal sealed class CastToBsonBinary
  {
    /// <summary>
    /// Only the BSON binary node passes.
    /// </summary>
    internal static Newtonsoft.Json.Bson.BsonBinary Self(object value)
    {
      return (Newtonsoft.Json.Bson.BsonBinary)value;
    }
  }

  internal sealed class CastToJsonDictionaryContract
  {
    /// <summary>
    /// Throws for non-dictionary contracts.
    /// </summary>
    internal static Newtonsoft.Json.Serialization.JsonDictionaryContract Self(object value)
    {
      return (Newtonsoft.Json.Serialization.JsonDictionaryContract)value;
    }
  }

  internal sealed class SingleTypeHandle
  {
    /// <summary>
    /// Handle of float.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(float).TypeHandle;
    }
  }

  internal sealed class CompilerGeneratedAttributeTypeHandle
  {
    /// <summary>
    /// Handle of CompilerGeneratedAttribute, which lets callers recognise members carrying that
    /// marker.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute).TypeHandle;
    }
  }

  internal sealed class AsJsonObjectAttribute
  {
    /// <summary>
    /// Null when the attribute is of any other kind.
    /// </summary>
    internal static Newtonsoft.Json.JsonObjectAttribute Self(object value)
    {
      return value as Newtonsoft.Json.JsonObjectAttribute;
    }
  }

  internal sealed class NewJsonConverterArray
  {
    /// <summary>
    /// Slots start null.
    /// </summary>
    internal static Newtonsoft.Json.JsonConverter[] Self(int length)
    {
      return new Newtonsoft.Json.JsonConverter[length];
    }
  }

  internal sealed class UriEquals
  {
    /// <summary>
    /// Uses Uri's overloaded ==, so the comparison is by value rather than identity: two null
    /// references are equal, one null side is unequal, and otherwise Uri.Equals decides.
    /// </summary>
    internal static bool Self(System.Uri left, System.Uri right)
    {
      return left == right;
    }
  }

  internal sealed class ResetGuid
  {
    /// <summary>
    /// Stores Guid.Empty, not null, because the parameter is non-nullable.
    /// </summary>
    internal static void Self(ref System.Guid value)
    {
      value = default(System.Guid);
    }
  }

  internal sealed class GenericIEnumerableTypeHandle
  {
    /// <summary>
    /// Handle of the open IEnumerable&lt;&gt; definition.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.Collections.Generic.IEnumerable<>).TypeHandle;
    }
  }

  internal sealed class AsFieldInfo
  {
    /// <summary>
    /// Non-throwing form of CastToFieldInfo.
    /// </summary>
    internal static System.Reflection.FieldInfo Self(object value)
    {
      return value as System.Reflection.FieldInfo;
    }
  }

  internal sealed class ToNullableDouble
  {
    /// <summary>
    /// Null input gives null instead of throwing.
    /// </summary>
    internal static double? Self(Newtonsoft.Json.Linq.JToken value)
    {
      return (double?)value;
    }
  }

  internal sealed class CastToEnumerable
  {
    /// <summary>
    /// A string passes because string implements IEnumerable.
    /// </summary>
    internal static System.Collections.IEnumerable Self(object value)
    {
      return (System.Collections.IEnumerable)value;
    }
  }

  internal sealed class ResetNullableDateFormatHandling
  {
    /// <summary>
    /// After the call HasValue is false.
    /// </summary>
    internal static void Self(ref Newtonsoft.Json.DateFormatHandling? value)
    {
      value = default(Newtonsoft.Json.DateFormatHandling?);
    }
  }

  internal sealed class CastToIXmlDocumentType
  {
    /// <summary>
    /// Cast to the library's DOCTYPE abstraction.
    /// </summary>
    internal static Newtonsoft.Json.Converters.IXmlDocumentType Self(object value)
    {
      return (Newtonsoft.Json.Converters.IXmlDocumentType)value;
    }
  }

  internal sealed class CastToBsonRegex
  {
    /// <summary>
    /// Only the BSON regex node passes.
    /// </summary>
    internal static Newtonsoft.Json.Bson.BsonRegex Self(object value)
    {
      return (Newtonsoft.Json.Bson.BsonRegex)value;
    }
  }

  internal sealed class AsDictionary
  {
    /// <summary>
    /// Null for lists and other non-dictionary objects.
    /// </summary>
    internal static System.Collections.IDictionary Self(object value)
    {
      return value as System.Collections.IDictionary;
    }
  }

  internal sealed class NullableSingleTypeHandle
  {
    /// <summary>
    /// Handle of float?.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(float?).TypeHandle;
    }
  }

  internal sealed class RegexTypeHandle
  {
    /// <summary>
    /// Handle of Regex.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.Text.RegularExpressions.Regex).TypeHandle;
    }
  }

  internal sealed class GenericListTypeHandle
  {
    /// <summary>
    /// Handle of the open List&lt;&gt; definition; List&lt;int&gt; matches only after
    /// GetGenericTypeDefinition.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.Collections.Generic.List<>).TypeHandle;
    }
  }

  internal sealed class ConcatObjects
  {
    /// <summary>
    /// Each argument becomes its ToString text, with null as empty: (1, "a") gives "1a" and (null,
    /// null) gives "".
    /// </summary>
    internal static string Self(object left, object right)
    {
      return string.Concat(left, right);
    }
  }

  internal sealed class IEnumerableTypeHandle
  {
    /// <summary>
    /// Handle of the non-generic IEnumerable.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.Collections.IEnumerable).TypeHandle;
    }
  }

  internal sealed class AsConstructorInfo
  {
    /// <summary>
    /// Null for ordinary methods, since a MethodInfo is not a ConstructorInfo.
    /// </summary>
    internal static System.Reflection.ConstructorInfo Self(object value)
    {
      return value as System.Reflection.ConstructorInfo;
    }
  }

  internal sealed class ToDouble
  {
    /// <summary>
    /// A null or unconvertible token throws inside the library's operator.
    /// </summary>
    internal static double Self(Newtonsoft.Json.Linq.JToken value)
    {
      return (double)value;
    }
  }

  internal sealed class ResetNullableDateTimeZoneHandling
  {
    /// <summary>
    /// Resets to null, meaning no zone handling is set.
    /// </summary>
    internal static void Self(ref Newtonsoft.Json.DateTimeZoneHandling? value)
    {
      value = default(Newtonsoft.Json.DateTimeZoneHandling?);
    }
  }

  internal sealed class CastToBsonValue
  {
    /// <summary>
    /// Fails for BSON container nodes that are not values.
    /// </summary>
    internal static Newtonsoft.Json.Bson.BsonValue Self(object value)
    {
      return (Newtonsoft.Json.Bson.BsonValue)value;
    }
  }

  internal sealed class CastToDictionary
  {
    /// <summary>
    /// Throwing form of AsDictionary.
    /// </summary>
    internal static System.Collections.IDictionary Self(object value)
    {
      return (System.Collections.IDictionary)value;
    }
  }

  internal sealed class GuidTypeHandle
  {
    /// <summary>
    /// Handle of Guid.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.Guid).TypeHandle;
    }
  }

  internal sealed class NullableDoubleTypeHandle
  {
    /// <summary>
    /// Handle of double?.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(double?).TypeHandle;
    }
  }

  internal sealed class ResetNullableRegexOptions
  {
    /// <summary>
    /// Null is distinct from RegexOptions.None: it means no options were recorded at all.
    /// </summary>
    internal static void Self(ref System.Text.RegularExpressions.RegexOptions? value)
    {
      value = default(System.Text.RegularExpressions.RegexOptions?);
    }
  }

  internal sealed class CollectionWrapperTypeHandle
  {
    /// <summary>
    /// Handle of the library's open CollectionWrapper&lt;&gt; definition.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(Newtonsoft.Json.Utilities.CollectionWrapper<>).TypeHandle;
    }
  }

  internal sealed class AsString
  {
    /// <summary>
    /// Does not call ToString: a boxed 5 yields null, not "5".
    /// </summary>
    internal static string Self(object value)
    {
      return value as string;
    }
  }

  internal sealed class NewJsonSchemaArray
  {
    /// <summary>
    /// Slots start null.
    /// </summary>
    internal static Newtonsoft.Json.Schema.JsonSchema[] Self(int length)
    {
      return new Newtonsoft.Json.Schema.JsonSchema[length];
    }
  }

  internal sealed class ToNullableDecimal
  {
    /// <summary>
    /// Null input gives null; other tokens go through the library's conversion to decimal.
    /// </summary>
    internal static decimal? Self(Newtonsoft.Json.Linq.JToken value)
    {
      return (decimal?)value;
    }
  }

  internal sealed class AsEnumerable
  {
    /// <summary>
    /// Non-throwing form of CastToEnumerable.
    /// </summary>
    internal static System.Collections.IEnumerable Self(object value)
    {
      return value as System.Collections.IEnumerable;
    }
  }

  internal sealed class ResetNullableFloatFormatHandling
  {
    /// <summary>
    /// Resets to null.
    /// </summary>
    internal static void Self(ref Newtonsoft.Json.FloatFormatHandling? value)
    {
      value = default(Newtonsoft.Json.FloatFormatHandling?);
    }
  }

  internal sealed class AsXmlNode
  {
    /// <summary>
    /// Null for non-XML objects and for the library's own XML node wrappers.
    /// </summary>
    internal static System.Xml.XmlNode Self(object value)
    {
      return value as System.Xml.XmlNode;
    }
  }

  internal sealed class CastToSerializable
  {
    /// <summary>
    /// Throws unless the object implements ISerializable.
    /// </summary>
    internal static System.Runtime.Serialization.ISerializable Self(object value)
    {
      return (System.Runtime.Serialization.ISerializable)value;
    }
  }

  internal sealed class UriTypeHandle
  {
    /// <summary>
    /// Handle of Uri.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.Uri).TypeHandle;
    }
  }

  internal sealed class NullableDecimalTypeHandle
  {
    /// <summary>
    /// Handle of decimal?.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(decimal?).TypeHandle;
    }
  }

  internal sealed class CastToRegex
  {
    /// <summary>
    /// Takes no pattern string: the argument must already be a Regex instance.
    /// </summary>
    internal static System.Text.RegularExpressions.Regex Self(object value)
    {
      return (System.Text.RegularExpressions.Regex)value;
    }
  }

  internal sealed class GenericICollectionTypeHandle
  {
    /// <summary>
    /// Handle of the open ICollection&lt;&gt; definition.
    /// </summary>
    internal static System.RuntimeTypeHandle Self()
    {
      return typeof(System.Collections.Generic.ICollection<>).TypeHandle;
    }
  }

  /// <summary>
  /// From here on each class holds one static slot and no methods; every slot starts null.
  /// </summary>
  internal sealed class JTokenField
  {
    internal static Newtonsoft.Json.Linq.JToken Self;
  }

  internal sealed class ByteArrayField
  {
    internal static byte[] Self;
  }

  internal sealed class JsonContractField
  {
    internal static Newtonsoft.Json.Serialization.JsonContract Self;
  }

  internal sealed class ParameterModifierArrayField
  {
    internal static System.Reflection.ParameterModifier[] Self;
  }

  internal sealed class ConstructorInfoField
  {
    internal static System.Reflection.ConstructorInfo Self;
  }

  internal sealed class CultureInfoField
  {
    internal static System.Globalization.CultureInfo Self;
  }

  internal sealed class JsonPropertyField
  {
    internal static Newtonsoft.Json.Serialization.JsonProperty Self;
  }

  internal sealed class PropertyPresenceDictionaryField
  {
    /// <summary>
    /// Maps serializer properties to the reader's nested presence type; the dictionary must be
    /// created and stored before anything can look it up.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<Newtonsoft.Json.Serialization.JsonProperty, Newtonsoft.Json.Serialization.JsonSerializerInternalReader.PropertyPresence> Self;
  }

  internal sealed class PropertyDescriptorArrayField
  {
    internal static System.ComponentModel.PropertyDescriptor[] Self;
  }

  internal sealed class TraceJsonWriterField
  {
    internal static Newtonsoft.Json.Serialization.TraceJsonWriter Self;
  }

  internal sealed class JsonConverterField
  {
    internal static Newtonsoft.Json.JsonConverter Self;
  }

  internal sealed class AttributeArrayField
  {
    internal static System.Attribute[] Self;
  }

  internal sealed class TypeField
  {
    internal static System.Type Self;
  }

  internal sealed class JsonPropertyPredicateField
  {
    /// <summary>
    /// A delegate slot: invoking it while it is still null throws NullReferenceException.
    /// </summary>
    internal static Newtonsoft.Json.Serialization.Func<Newtonsoft.Json.Serialization.JsonProperty, bool> Self;
  }

  internal sealed class MethodBaseField
  {
    internal static System.Reflection.MethodBase Self;
  }

  internal sealed class JsonSchemaNodeField
  {
    internal static Newtonsoft.Json.Schema.JsonSchemaNode Self;
  }

  internal sealed class ValidationEventHandlerField
  {
    internal static Newtonsoft.Json.Schema.ValidationEventHandler Self;
  }

  internal sealed class ObjectField
  {
    /// <summary>
    /// Untyped slot: readers must cast what they read, and a mismatched cast throws at the reader,
    /// not at the writer.
    /// </summary>
    internal static object Self;
  }

  internal sealed class TraceJsonReaderField
  {
    internal static Newtonsoft.Json.Serialization.TraceJsonReader Self;
  }

  internal sealed class JsonSerializerSettingsField
  {
    internal static Newtonsoft.Json.JsonSerializerSettings Self;
  }

  internal sealed class ErrorContextField
  {
    internal static Newtonsoft.Json.Serialization.ErrorContext Self;
  }

  internal sealed class MemoryStreamField
  {
    /// <summary>
    /// Holds a reference only, so disposing the stream elsewhere leaves this slot pointing at a
    /// disposed stream.
    /// </summary>
    internal static System.IO.MemoryStream Self;
  }

  internal sealed class StringBufferField
  {
    internal static Newtonsoft.Json.Utilities.StringBuffer Self;
  }

  internal sealed class TokenListField
  {
    internal static System.Collections.Generic.IList<Newtonsoft.Json.Linq.JToken> Self;
  }

  internal sealed class JTokenWriterField
  {
    internal static Newtonsoft.Json.Linq.JTokenWriter Self;
  }

  internal sealed class JsonLineInfoField
  {
    internal static Newtonsoft.Json.IJsonLineInfo Self;
  }

  internal sealed class JsonSchemaModelListField
  {
    internal static System.Collections.Generic.IList<Newtonsoft.Json.Schema.JsonSchemaModel> Self;
  }

  internal sealed class ObjectPredicateField
  {
    /// <summary>
    /// Invoking it before a predicate is stored throws NullReferenceException.
    /// </summary>
    internal static System.Predicate<object> Self;
  }

  internal sealed class MethodInfoField
  {
    internal static System.Reflection.MethodInfo Self;
  }

  internal sealed class JsonSchemaModelField
  {
    internal static Newtonsoft.Json.Schema.JsonSchemaModel Self;
  }

  internal sealed class ObjectArrayField
  {
    internal static object[] Self;
  }

  internal sealed class XmlElementPredicateField
  {
    internal static Newtonsoft.Json.Serialization.Func<Newtonsoft.Json.Converters.IXmlElement, bool> Self;
  }

  internal sealed class StringBuilderField
  {
    /// <summary>
    /// A shared builder: text appended by one caller stays visible to every later reader until it
    /// is cleared.
    /// </summary>
    internal static System.Text.StringBuilder Self;
  }

  internal sealed class StringListField
  {
    internal static System.Collections.Generic.List<string> Self;
  }

  internal sealed class XmlDocumentField
  {
    internal static Newtonsoft.Json.Converters.IXmlDocument Self;
  }

  internal sealed class QueryExpressionField
  {
    internal static Newtonsoft.Json.Linq.JsonPath.QueryExpression Self;
  }

  internal sealed class XmlNodeField
  {
    internal static Newtonsoft.Json.Converters.IXmlNode Self;
  }

  internal sealed class DataTableField
  {
    internal static System.Data.DataTable Self;
  }

  internal sealed class JsonSchemaField
  {
    internal static Newtonsoft.Json.Schema.JsonSchema Self;
  }

  internal sealed class CompositeExpressionField
  {
    internal static Newtonsoft.Json.Linq.JsonPath.CompositeExpression Self;
  }

  internal sealed class XmlNodePredicateField
  {
    internal static Newtonsoft.Json.Serialization.Func<Newtonsoft.Json.Converters.IXmlNode, bool> Self;
  }

  internal sealed class UriField
  {
    internal static System.Uri Self;
  }

  internal sealed class JValueField
  {
    internal static Newtonsoft.Json.Linq.JValue Self;
  }

  internal sealed class Int32ListField
  {
    /// <summary>
    /// Holds a list reference; adding items changes the list that every reader sees.
    /// </summary>
    internal static System.Collections.Generic.List<int> Self;
  }

  internal sealed class ExceptionField
  {
    /// <summary>
    /// Stores an exception object only; nothing here throws it.
    /// </summary>
    internal static System.Exception Self;
  }

  internal sealed class PropertyInfoPredicateField
  {
    internal static Newtonsoft.Json.Serialization.Func<System.Reflection.PropertyInfo, bool> Self;
  }

  internal sealed class JContainerField
  {
    internal static Newtonsoft.Json.Linq.JContainer Self;
  }

  internal sealed class CharArrayField
  {
    internal static char[] Self;
  }

  internal sealed class XmlNodeListField
  {
    internal static System.Collections.Generic.List<Newtonsoft.Json.Converters.IXmlNode> Self;
  }

  internal sealed class StringField
  {
    /// <summary>
    /// Last slot; it reads null, not an empty string, until something is stored.
    /// </summary>
    internal static string Self;
  }
}
