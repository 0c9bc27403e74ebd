/*
 * Gives callers outside managed code two kinds of entry point into Json.NET types. Activator
 * classes override CreateInstance to return a new schema, serialization or utility object. They
 * build it through a constructor that takes a zero nuint, or return default(T) for three types.
 * Proxy classes expose static methods that all have one shape: a long handle for the target object
 * and a pointer to 8-byte argument slots come in, and a long goes out. Each proxy turns the handle
 * into an object with GCHandledObjects.GCHandleToObject, casts it to a Json.NET interface and
 * calls one member. Any result goes back through ObjectToGCHandle, and void members return -1
 * instead.
 */
namespace UnityEngine.Internal.Types
{
    /// <summary>
    /// Each call builds a separate ScanFilter through its nuint overload with zero. Nothing is
    /// cached, so every returned object is distinct.
    /// </summary>
    public sealed class ScanFilterActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Linq.JsonPath.ScanFilter((nuint)0); }
    }
    public sealed class JsonSchemaActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Schema.JsonSchema((nuint)0); }
    }
    public sealed class JsonSchemaBuilderActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Schema.JsonSchemaBuilder((nuint)0); }
    }
    /// <summary>
    /// Overrides nothing and adds only a public parameterless constructor, so any CreateInstance
    /// call resolves to whatever ObjectActivatorBase defines. The other PlaceholderFactory classes
    /// share this shape.
    /// </summary>
    public sealed class PlaceholderFactory1 : Internal.ObjectActivatorBase
    {
        public PlaceholderFactory1() {}
    }
    public sealed class PlaceholderFactory2 : Internal.ObjectActivatorBase
    {
        public PlaceholderFactory2() {}
    }
    public sealed class JsonSchemaGeneratorActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Schema.JsonSchemaGenerator((nuint)0); }
    }
    public sealed class JsonSchemaModelActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Schema.JsonSchemaModel((nuint)0); }
    }
    public sealed class JsonSchemaModelBuilderActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Schema.JsonSchemaModelBuilder((nuint)0); }
    }
    public sealed class JsonSchemaNodeActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Schema.JsonSchemaNode((nuint)0); }
    }
    public sealed class JsonSchemaNodeCollectionActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Schema.JsonSchemaNodeCollection((nuint)0); }
    }
    public sealed class JsonSchemaResolverActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Schema.JsonSchemaResolver((nuint)0); }
    }
    public sealed class PlaceholderFactory3 : Internal.ObjectActivatorBase
    {
        public PlaceholderFactory3() {}
    }
    public sealed class JsonSchemaWriterActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Schema.JsonSchemaWriter((nuint)0); }
    }
    public sealed class PlaceholderFactory4 : Internal.ObjectActivatorBase
    {
        public PlaceholderFactory4() {}
    }
    public sealed class ValidationEventArgsActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Schema.ValidationEventArgs((nuint)0); }
    }
    public sealed class PlaceholderFactory5 : Internal.ObjectActivatorBase
    {
        public PlaceholderFactory5() {}
    }
    /// <summary>
    /// Creates a new resolver per call, so any per-instance state built up by one returned resolver
    /// is not seen through another.
    /// </summary>
    public sealed class CamelCasePropertyNamesContractResolverActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver((nuint)0); }
    }
    public sealed class DefaultContractResolverActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.DefaultContractResolver((nuint)0); }
    }
    public sealed class DefaultReferenceResolverActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.DefaultReferenceResolver((nuint)0); }
    }
    public sealed class DefaultSerializationBinderActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.DefaultSerializationBinder((nuint)0); }
    }
    public sealed class ErrorContextActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.ErrorContext((nuint)0); }
    }
    public sealed class ErrorEventArgsActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.ErrorEventArgs((nuint)0); }
    }
    public sealed class ExpressionValueProviderActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.ExpressionValueProvider((nuint)0); }
    }
    public sealed class PlaceholderFactory6 : Internal.ObjectActivatorBase
    {
        public PlaceholderFactory6() {}
    }
    public sealed class PlaceholderFactory7 : Internal.ObjectActivatorBase
    {
        public PlaceholderFactory7() {}
    }
    /// <summary>
    /// Exposes IContractResolver.ResolveContract to a caller that holds only handles, using the
    /// static (instance, args) signature shared by every proxy method.
    /// </summary>
    public sealed class ContractResolverProxy : Internal.ObjectActivatorBase
    {
        /// <summary>
        /// Reads one argument slot, the handle of a System.Type, and returns a new handle for the
        /// contract the resolver produces. The cast to System.Type throws InvalidCastException if
        /// the slot's object is of another type.
        /// </summary>
        unsafe public static long ResolveContract2(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle((object)((Newtonsoft.Json.Serialization.IContractResolver) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).ResolveContract((System.Type) WinRTBridge.GCHandledObjects.GCHandleToObject(*args))); }
    }
    public sealed class MetadataTypeAttributeProxy : Internal.ObjectActivatorBase
    {
        /// <summary>
        /// The args pointer is never read; only the instance handle is used, and the
        /// MetadataClassType property value comes back as a new handle.
        /// </summary>
        unsafe public static long GetMetadataClassType(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle((object)((Newtonsoft.Json.Serialization.IMetadataTypeAttribute) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).MetadataClassType); }
    }
    /// <summary>
    /// Argument slots are 8 bytes apiece. The methods reach the second slot as args + 1 or args[1],
    /// and the third as byte offset 16 from args; these spellings address the same layout.
    /// </summary>
    public sealed class ReferenceResolverProxy : Internal.ObjectActivatorBase
    {
        /// <summary>
        /// Slot 0 is a context handle and slot 1 a pointer to a null-terminated UTF-16 string
        /// copied by PtrToStringUni. Slot 2 is the handle of the object to register. AddReference
        /// returns nothing, so the method returns -1 rather than a handle.
        /// </summary>
        unsafe public static long AddReference2(long instance, long* args) { ((Newtonsoft.Json.Serialization.IReferenceResolver) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).AddReference((object) WinRTBridge.GCHandledObjects.GCHandleToObject(*args), System.Runtime.InteropServices.Marshal.PtrToStringUni(*(System.IntPtr*) (args + 1)), (object) WinRTBridge.GCHandledObjects.GCHandleToObject(*(long*) ((byte*) args + 16))); return -1L; }
        /// <summary>
        /// Two handle slots: the context, then the value whose reference id is wanted. The returned
        /// string is wrapped as an object handle, not marshalled back as a character pointer.
        /// </summary>
        unsafe public static long GetReference2(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle((object)((Newtonsoft.Json.Serialization.IReferenceResolver) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).GetReference((object) WinRTBridge.GCHandledObjects.GCHandleToObject(*args), (object) WinRTBridge.GCHandledObjects.GCHandleToObject(args[1]))); }
        /// <summary>
        /// The bool result is boxed by the (object) cast before ObjectToGCHandle. The caller
        /// therefore gets a handle to a boxed Boolean and must resolve it, rather than reading the
        /// long itself as 0 or 1.
        /// </summary>
        unsafe public static long IsReferenced2(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle((object)((Newtonsoft.Json.Serialization.IReferenceResolver) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).IsReferenced((object) WinRTBridge.GCHandledObjects.GCHandleToObject(*args), (object) WinRTBridge.GCHandledObjects.GCHandleToObject(args[1]))); }
        /// <summary>
        /// Uses the same first two slots as AddReference2: a context handle, then the id string
        /// read through the pointer in slot 1. The object the resolver finds comes back as a
        /// handle.
        /// </summary>
        unsafe public static long ResolveReference2(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Newtonsoft.Json.Serialization.IReferenceResolver) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).ResolveReference((object) WinRTBridge.GCHandledObjects.GCHandleToObject(*args), System.Runtime.InteropServices.Marshal.PtrToStringUni(*(System.IntPtr*) (args + 1)))); }
    }
    /// <summary>
    /// Bridges the two ITraceWriter members: reading the level filter and writing one trace entry.
    /// </summary>
    public sealed class TraceWriterProxy : Internal.ObjectActivatorBase
    {
        /// <summary>
        /// LevelFilter is a TraceLevel enum, so the (object) cast boxes it and the caller receives
        /// a handle to the boxed value, as with IsReferenced2.
        /// </summary>
        unsafe public static long GetLevelFilter(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle((object)((Newtonsoft.Json.Serialization.ITraceWriter) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).LevelFilter); }
        /// <summary>
        /// Slot 0 is read through an int pointer, so only 4 of its 8 bytes become the TraceLevel.
        /// Slot 1 is the message string pointer and slot 2 the handle of an Exception. The
        /// Exception cast throws if that handle resolves to another type.
        /// </summary>
        unsafe public static long Trace2(long instance, long* args) { ((Newtonsoft.Json.Serialization.ITraceWriter) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Trace((Newtonsoft.Json.TraceLevel) (*((int*) args)), System.Runtime.InteropServices.Marshal.PtrToStringUni(*(System.IntPtr*) (args + 1)), (System.Exception) WinRTBridge.GCHandledObjects.GCHandleToObject(*(long*) ((byte*) args + 16))); return -1L; }
    }
    /// <summary>
    /// Gives a handle-only caller read and write access to a member through IValueProvider.
    /// </summary>
    public sealed class ValueProviderProxy : Internal.ObjectActivatorBase
    {
        /// <summary>
        /// Slot 0 holds the handle of the object to read from, and the value obtained from it is
        /// returned as a new handle.
        /// </summary>
        unsafe public static long GetValue2(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Newtonsoft.Json.Serialization.IValueProvider) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).GetValue((object) WinRTBridge.GCHandledObjects.GCHandleToObject(*args))); }
        /// <summary>
        /// The target handle is in slot 0 and the new value's handle in slot 1. SetValue is void,
        /// so -1 is returned like the other void proxies.
        /// </summary>
        unsafe public static long SetValue2(long instance, long* args) { ((Newtonsoft.Json.Serialization.IValueProvider) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).SetValue((object) WinRTBridge.GCHandledObjects.GCHandleToObject(*args), (object) WinRTBridge.GCHandledObjects.GCHandleToObject(args[1])); return -1L; }
    }
    public sealed class JsonArrayContractActivator : Internal.ObjectActivatorBase
    {
        /// <summary>
        /// Like the schema activators above, each contract activator from here on hands back a
        /// fresh, unshared instance on every call.
        /// </summary>
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.JsonArrayContract((nuint)0); }
    }
    public sealed class JsonContainerContractActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.JsonContainerContract((nuint)0); }
    }
    public sealed class JsonContractActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.JsonContract((nuint)0); }
    }
    public sealed class PlaceholderFactory8 : Internal.ObjectActivatorBase
    {
        public PlaceholderFactory8() {}
    }
    public sealed class JsonDictionaryContractActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.JsonDictionaryContract((nuint)0); }
    }
    public sealed class JsonDynamicContractActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.JsonDynamicContract((nuint)0); }
    }
    public sealed class JsonLinqContractActivator : Internal.ObjectActivatorBase
    {
        /// <summary>
        /// This explicit public parameterless constructor behaves the same as the implicit one the
        /// language would supply.
        /// </summary>
        public JsonLinqContractActivator() {}
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.JsonLinqContract((nuint)0); }
    }
    public sealed class JsonObjectContractActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.JsonObjectContract((nuint)0); }
    }
    public sealed class JsonPrimitiveContractActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.JsonPrimitiveContract((nuint)0); }
    }
    public sealed class JsonPropertyActivator : Internal.ObjectActivatorBase
    {
        /// <summary>
        /// Returns a new JsonProperty each call, built through the zero nuint overload, with no
        /// arguments from the caller.
        /// </summary>
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.JsonProperty((nuint)0); }
    }
    public sealed class JsonPropertyCollectionActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.JsonPropertyCollection((nuint)0); }
    }
    public sealed class JsonSerializerInternalBaseActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.JsonSerializerInternalBase((nuint)0); }
    }
    public sealed class JsonSerializerInternalReaderActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.JsonSerializerInternalReader((nuint)0); }
    }
    public sealed class JsonSerializerInternalWriterActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.JsonSerializerInternalWriter((nuint)0); }
    }
    public sealed class JsonSerializerProxyActivator : Internal.ObjectActivatorBase
    {
        /// <summary>
        /// Each call returns a new JsonSerializerProxy, built like the other activators through the
        /// zero nuint overload.
        /// </summary>
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.JsonSerializerProxy((nuint)0); }
    }
    public sealed class JsonStringContractActivator : Internal.ObjectActivatorBase
    {
        public JsonStringContractActivator() {}
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.JsonStringContract((nuint)0); }
    }
    public sealed class LateBoundMetadataTypeAttributeActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.LateBoundMetadataTypeAttribute((nuint)0); }
    }
    /// <summary>
    /// A new MemoryTraceWriter per call means any entries it collects stay with that one instance.
    /// </summary>
    public sealed class MemoryTraceWriterActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.MemoryTraceWriter((nuint)0); }
    }
    public sealed class PlaceholderFactory9 : Internal.ObjectActivatorBase
    {
        public PlaceholderFactory9() {}
    }
    public sealed class ReflectionValueProviderActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.ReflectionValueProvider((nuint)0); }
    }
    public sealed class ResolverContractKeyActivator : Internal.ObjectActivatorBase
    {
        public ResolverContractKeyActivator() {}
        /// <summary>
        /// Calls no constructor: default(ResolverContractKey) is returned, so none of the type's
        /// own initialization runs. If the type is a struct, the value is boxed by the object
        /// return type.
        /// </summary>
        public override object CreateInstance() { return default(Newtonsoft.Json.Serialization.ResolverContractKey); }
    }
    public sealed class PlaceholderFactory10 : Internal.ObjectActivatorBase
    {
        public PlaceholderFactory10() {}
    }
    public sealed class PlaceholderFactory11 : Internal.ObjectActivatorBase
    {
        public PlaceholderFactory11() {}
    }
    public sealed class TraceJsonReaderActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.TraceJsonReader((nuint)0); }
    }
    public sealed class TraceJsonWriterActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Serialization.TraceJsonWriter((nuint)0); }
    }
    public sealed class Base64EncoderActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Utilities.Base64Encoder((nuint)0); }
    }
    public sealed class PlaceholderFactory12 : Internal.ObjectActivatorBase
    {
        public PlaceholderFactory12() {}
    }
    public sealed class PlaceholderFactory13 : Internal.ObjectActivatorBase
    {
        public PlaceholderFactory13() {}
    }
    public sealed class PlaceholderFactory14 : Internal.ObjectActivatorBase
    {
        public PlaceholderFactory14() {}
    }
    public sealed class DateTimeParserActivator : Internal.ObjectActivatorBase
    {
        public DateTimeParserActivator() {}
        /// <summary>
        /// Like ResolverContractKeyActivator, this returns default(DateTimeParser) without running
        /// any constructor, boxed if the type is a value type.
        /// </summary>
        public override object CreateInstance() { return default(Newtonsoft.Json.Utilities.DateTimeParser); }
    }
    public sealed class ExpressionReflectionDelegateFactoryActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Utilities.ExpressionReflectionDelegateFactory((nuint)0); }
    }
    /// <summary>
    /// Lets a handle-only caller see past a Json.NET collection wrapper to the collection it wraps.
    /// </summary>
    public sealed class WrappedCollectionProxy : Internal.ObjectActivatorBase
    {
        /// <summary>
        /// No argument slots are read. The UnderlyingCollection property of the IWrappedCollection
        /// is returned as a new handle, giving access to the object behind the wrapper.
        /// </summary>
        unsafe public static long GetUnderlyingCollection(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Newtonsoft.Json.Utilities.IWrappedCollection) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).UnderlyingCollection); }
    }
    public sealed class WrappedDictionaryProxy : Internal.ObjectActivatorBase
    {
        /// <summary>
        /// Same pattern as GetUnderlyingCollection, for IWrappedDictionary; the args pointer is
        /// unused.
        /// </summary>
        unsafe public static long GetUnderlyingDictionary(long instance, long* args) { return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Newtonsoft.Json.Utilities.IWrappedDictionary) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).UnderlyingDictionary); }
    }
    public sealed class PlaceholderFactory15 : Internal.ObjectActivatorBase
    {
        public PlaceholderFactory15() {}
    }
    public sealed class LateBoundReflectionDelegateFactoryActivator : Internal.ObjectActivatorBase
    {
        public override object CreateInstance() { return new Newtonsoft.Json.Utilities.LateBoundReflectionDelegateFactory((nuint)0); }
    }
    public sealed class PlaceholderFactory16 : Internal.ObjectActivatorBase
    {
        public PlaceholderFactory16() {}
    }
    public sealed class NoThrowExpressionVisitorActivator : Internal.ObjectActivatorBase
    {
        /// <summary>
        /// Each call returns a new NoThrowExpressionVisitor built through the zero nuint overload.
        /// </summary>
        public override object CreateInstance() { return new Newtonsoft.Json.Utilities.NoThrowExpressionVisitor((nuint)0); }
    }
    public sealed class PlaceholderFactory17 : Internal.ObjectActivatorBase
    {
        public PlaceholderFactory17() {}
    }
    public sealed class PlaceholderFactory18 : Internal.ObjectActivatorBase
    {
        public PlaceholderFactory18() {}
    }
    public sealed class PlaceholderFactory19 : Internal.ObjectActivatorBase
    {
        public PlaceholderFactory19() {}
    }
    public sealed class ReflectionDelegateFactoryActivator : Internal.ObjectActivatorBase
    {
        public ReflectionDelegateFactoryActivator() {}
        /// <summary>
        /// Creates a ReflectionDelegateFactory through the zero nuint overload, separate from the
        /// Expression and LateBound factory activators above.
        /// </summary>
        public override object CreateInstance() { return new Newtonsoft.Json.Utilities.ReflectionDelegateFactory((nuint)0); }
    }
    public sealed class StringBufferActivator : Internal.ObjectActivatorBase
    {
        /// <summary>
        /// A new StringBuffer per call, so no returned object shares its instance with another
        /// caller.
        /// </summary>
        public override object CreateInstance() { return new Newtonsoft.Json.Utilities.StringBuffer((nuint)0); }
    }
    public sealed class StringReferenceActivator : Internal.ObjectActivatorBase
    {
        public StringReferenceActivator() {}
        /// <summary>
        /// Returns default(StringReference) with no constructor run, the third activator in this
        /// file that uses default(T) instead of the nuint overload.
        /// </summary>
        public override object CreateInstance() { return default(Newtonsoft.Json.Utilities.StringReference); }
    }
    public sealed class TypeInformationActivator : Internal.ObjectActivatorBase
    {
        /// <summary>
        /// Each call returns a new TypeInformation built through the zero nuint overload.
        /// </summary>
        public override object CreateInstance() { return new Newtonsoft.Json.Utilities.TypeInformation((nuint)0); }
    }
    public sealed class PlaceholderFactory20 : Internal.ObjectActivatorBase
    {
        /// <summary>
        /// Like the other PlaceholderFactory classes, this declares only a public parameterless
        /// constructor and inherits everything else from ObjectActivatorBase.
        /// </summary>
        public PlaceholderFactory20() {}
    }
}
