/*
 * Lets a caller that holds only long handles and raw pointers create and use Json.NET objects: XML
 * node wrappers, converters, LINQ-to-JSON tokens, JSONPath filters and schema types. Each static
 * method in the wrapper classes turns the instance handle back into an object with
 * GCHandledObjects.GCHandleToObject and casts it to one Json.NET interface. It then reads its
 * arguments from the args slots, either as UTF-16 string pointers or as further handles, calls one
 * member, and hands the result back through ObjectToGCHandle. The factory classes derive from
 * ActivatorBase and override its two creation methods so that each builds one Json.NET type. No
 * class declares fields, so objects move between calls only as handles.
 */
namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Trampolines over IXmlDocument. The Create methods return a handle to a new node, which a
    /// caller can then pass to XmlNodeWrapper.AppendChild2 or XmlElementWrapper.SetAttributeNode2
    /// to place it in a tree.
    /// </summary>
    public sealed class XmlDocumentWrapper : UnityEngine.Internal.ActivatorBase {
        /// <summary>
        /// Reads two string pointers from args[0] and args[1] and passes them in that order to the
        /// two-string CreateAttribute overload. If slot 0 points to "a" and slot 1 to "b", the call
        /// is CreateAttribute("a", "b"). The caller must supply at least two readable slots.
        /// </summary>
        public static unsafe long CreateAttribute3(long instance, long* args) {
            // Marshal.PtrToStringUni builds a managed string from the characters at the pointer,
            // so the native buffers need to stay valid only for the length of this call.
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlDocument)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).CreateAttribute(global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[0])), global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[1]))));
        }
        /// <summary>
        /// Reads three string slots, args[0] through args[2], and passes them positionally to the
        /// three-string CreateAttribute overload. The args buffer must therefore hold at least
        /// three slots.
        /// </summary>
        public static unsafe long CreateAttribute2(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlDocument)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).CreateAttribute(global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[0])), global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[1])), global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[2]))));
        }
        /// <summary>
        /// Uses only args[0]: that slot is read as a UTF-16 string pointer and becomes the single
        /// argument to CreateCDataSection.
        /// </summary>
        public static unsafe long CreateCDataSection2(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlDocument)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).CreateCDataSection(global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[0]))));
        }
        /// <summary>
        /// Uses one string slot, args[0], for CreateComment. A zero pointer there turns into a null
        /// string, because PtrToStringUni returns null for IntPtr.Zero.
        /// </summary>
        public static unsafe long CreateComment2(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlDocument)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).CreateComment(global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[0]))));
        }
        /// <summary>
        /// Calls the one-string CreateElement overload with args[0]. This is the overload to use
        /// when the caller has no namespace to give.
        /// </summary>
        public static unsafe long CreateElement3(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlDocument)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).CreateElement(global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[0]))));
        }
        /// <summary>
        /// Calls the two-string CreateElement overload with args[0] and args[1] in that order. The
        /// only difference from CreateElement3 is the number of slots read and the overload chosen.
        /// </summary>
        public static unsafe long CreateElement2(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlDocument)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).CreateElement(global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[0])), global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[1]))));
        }
        /// <summary>
        /// Reads two string slots and passes them positionally to CreateProcessingInstruction.
        /// Swapping the slots swaps the arguments, since nothing here checks them.
        /// </summary>
        public static unsafe long CreateProcessingInstruction2(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlDocument)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).CreateProcessingInstruction(global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[0])), global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[1]))));
        }
        /// <summary>
        /// Reads one string slot for CreateSignificantWhitespace and returns the handle of the new
        /// node.
        /// </summary>
        public static unsafe long CreateSignificantWhitespace2(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlDocument)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).CreateSignificantWhitespace(global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[0]))));
        }
        /// <summary>
        /// Reads one string slot for CreateTextNode. The returned handle can be given as args[0] to
        /// AppendChild2 to place the text under an element.
        /// </summary>
        public static unsafe long CreateTextNode2(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlDocument)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).CreateTextNode(global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[0]))));
        }
        /// <summary>
        /// Reads one string slot for CreateWhitespace and wraps the result the same way as the
        /// other Create methods.
        /// </summary>
        public static unsafe long CreateWhitespace2(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlDocument)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).CreateWhitespace(global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[0]))));
        }
        /// <summary>
        /// Reads three string slots, args[0] through args[2], and passes them to
        /// CreateXmlDeclaration in that order. A zero pointer in any slot becomes a null string
        /// argument.
        /// </summary>
        public static unsafe long CreateXmlDeclaration2(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlDocument)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).CreateXmlDeclaration(global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[0])), global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[1])), global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[2]))));
        }
        /// <summary>
        /// Reads four string slots, args[0] through args[3], which is the widest read in this
        /// class. The caller's buffer must therefore provide four readable entries.
        /// </summary>
        public static unsafe long CreateXmlDocumentType2(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlDocument)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).CreateXmlDocumentType(global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[0])), global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[1])), global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[2])), global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[3]))));
        }
        /// <summary>
        /// A property read that never dereferences args, so args may be any pointer, including
        /// null. The result is whatever DocumentElement returns, wrapped as a handle.
        /// </summary>
        public static unsafe long GetDocumentElement(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlDocument)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).DocumentElement);
        }
    }
    /// <summary>
    /// Getter-only access to IXmlDocumentType. None of these methods reads args, and each returns a
    /// handle to one property value.
    /// </summary>
    public sealed class XmlDocumentTypeWrapper : UnityEngine.Internal.ActivatorBase {
        /// <summary>
        /// Wraps the InternalSubset value of the document type that the instance handle refers to.
        /// </summary>
        public static unsafe long GetInternalSubset(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlDocumentType)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).InternalSubset);
        }
        /// <summary>
        /// Wraps the Name value of the document type.
        /// </summary>
        public static unsafe long GetName(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlDocumentType)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Name);
        }
        /// <summary>
        /// Returns the handle of the member named Public on IXmlDocumentType.
        /// </summary>
        public static unsafe long GetPublicId(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlDocumentType)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Public);
        }
        /// <summary>
        /// Returns the handle of the member named System on IXmlDocumentType.
        /// </summary>
        public static unsafe long GetSystemId(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlDocumentType)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).System);
        }
    }
    /// <summary>
    /// Element-specific calls on IXmlElement. The general node operations live in XmlNodeWrapper,
    /// which works on the same handles.
    /// </summary>
    public sealed class XmlElementWrapper : UnityEngine.Internal.ActivatorBase {
        /// <summary>
        /// IsEmpty is a value property. Its value is handed to ObjectToGCHandle like every
        /// reference result in this class.
        /// </summary>
        public static unsafe long GetIsEmpty(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlElement)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).IsEmpty);
        }
        /// <summary>
        /// Reads one string slot, args[0], and passes it to GetPrefixOfNamespace, then returns the
        /// handle of the result.
        /// </summary>
        public static unsafe long GetPrefixOfNamespace2(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlElement)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).GetPrefixOfNamespace(global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[0]))));
        }
        /// <summary>
        /// Here args[0] holds an object handle rather than a string pointer, and it is resolved and
        /// cast to IXmlNode before the call. A handle to an object that does not implement IXmlNode
        /// makes the cast throw InvalidCastException.
        /// </summary>
        public static unsafe long SetAttributeNode2(long instance, long* args) {
            ((global::Newtonsoft.Json.Converters.IXmlElement)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).SetAttributeNode(((global::Newtonsoft.Json.Converters.IXmlNode)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(args[0])));
            // No handle is produced for this call: the method returns the constant -1L, the same
            // value SetValue returns.
            return -1L;
        }
    }
    /// <summary>
    /// General node access on IXmlNode. It works on any handle whose object implements that
    /// interface, including the nodes returned by the XmlDocumentWrapper Create methods.
    /// </summary>
    public sealed class XmlNodeWrapper : UnityEngine.Internal.ActivatorBase {
        /// <summary>
        /// Both the parent (instance) and the child (args[0]) arrive as handles. AppendChild's
        /// return value is wrapped again through ObjectToGCHandle before it goes back to the
        /// caller.
        /// </summary>
        public static unsafe long AppendChild2(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlNode)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).AppendChild(((global::Newtonsoft.Json.Converters.IXmlNode)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(args[0]))));
        }
        /// <summary>
        /// Returns a handle to the Attributes collection. The collection itself does not cross the
        /// boundary; the caller receives only its handle.
        /// </summary>
        public static unsafe long GetAttributes(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlNode)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Attributes);
        }
        /// <summary>
        /// Returns a handle to the ChildNodes collection of the node, in the same way as
        /// GetAttributes.
        /// </summary>
        public static unsafe long GetChildNodes(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlNode)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).ChildNodes);
        }
        /// <summary>
        /// Wraps LocalName. No args slot is read.
        /// </summary>
        public static unsafe long GetLocalName(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlNode)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).LocalName);
        }
        /// <summary>
        /// Wraps NamespaceUri. No args slot is read.
        /// </summary>
        public static unsafe long GetNamespaceUri(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlNode)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).NamespaceUri);
        }
        /// <summary>
        /// NodeType is an enum value, and it is passed to ObjectToGCHandle like the reference
        /// results.
        /// </summary>
        public static unsafe long GetNodeType(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlNode)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).NodeType);
        }
        /// <summary>
        /// Wraps ParentNode. A node that has not yet been appended gives whatever ParentNode yields
        /// for it.
        /// </summary>
        public static unsafe long GetParentNode(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlNode)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).ParentNode);
        }
        /// <summary>
        /// Wraps Value. SetValue below is its counterpart for writing.
        /// </summary>
        public static unsafe long GetValue(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlNode)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Value);
        }
        /// <summary>
        /// Wraps the WrappedNode member, which gives the caller a handle to the underlying object
        /// rather than to the Json.NET wrapper.
        /// </summary>
        public static unsafe long GetWrappedNode(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Converters.IXmlNode)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).WrappedNode);
        }
        /// <summary>
        /// Reads args[0] as a UTF-16 pointer and assigns the string to Value. For example, a slot
        /// pointing to "42" sets Value to "42", and a zero slot assigns null.
        /// </summary>
        public static unsafe long SetValue(long instance, long* args) {
            ((global::Newtonsoft.Json.Converters.IXmlNode)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Value = global::System.Runtime.InteropServices.Marshal.PtrToStringUni((global::System.IntPtr)(args[0]));
            // A setter has nothing to wrap, so the method returns the constant -1L instead of a
            // handle.
            return -1L;
        }
    }
    /// <summary>
    /// Declares only a public parameterless constructor and overrides nothing. Since the sealed
    /// class compiles, ActivatorBase's creation members cannot be abstract, and this class uses
    /// them unchanged.
    /// </summary>
    public sealed class JsonTextReaderFactory2 : UnityEngine.Internal.ActivatorBase {
        public JsonTextReaderFactory2() { }
    }
    /// <summary>
    /// Each factory of this form overrides both ActivatorBase creation methods to build one
    /// Json.NET type. CreateInstance forwards argument0, and the second override forwards argument0
    /// and argument1 to the matching constructor of that type.
    /// </summary>
    public sealed class IsoDateTimeConverterFactory : UnityEngine.Internal.ActivatorBase {
        /// <summary>
        /// Passes the UIntPtr straight to an IsoDateTimeConverter constructor that takes it. The
        /// new object is returned as object, not as a handle.
        /// </summary>
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Converters.IsoDateTimeConverter(argument0);
        }
        /// <summary>
        /// Forwards both the UIntPtr and the long pointer to the two-argument IsoDateTimeConverter
        /// constructor, so the caller's pointer must be valid for whatever that constructor reads.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Converters.IsoDateTimeConverter(argument0, argument1);
        }
    }
    /// <summary>
    /// Same two-override shape as IsoDateTimeConverterFactory, applied to
    /// JavaScriptDateTimeConverter.
    /// </summary>
    public sealed class JavaScriptDateTimeConverterFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Converters.JavaScriptDateTimeConverter(argument0);
        }
        /// <summary>
        /// Passes argument0 and argument1 through unchanged to the two-argument
        /// JavaScriptDateTimeConverter constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Converters.JavaScriptDateTimeConverter(argument0, argument1);
        }
    }
    /// <summary>
    /// Same two-override shape, applied to KeyValuePairConverter.
    /// </summary>
    public sealed class KeyValuePairConverterFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Converters.KeyValuePairConverter(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument KeyValuePairConverter constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Converters.KeyValuePairConverter(argument0, argument1);
        }
    }
    /// <summary>
    /// Same two-override shape, applied to RegexConverter.
    /// </summary>
    public sealed class RegexConverterFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Converters.RegexConverter(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument RegexConverter constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Converters.RegexConverter(argument0, argument1);
        }
    }
    /// <summary>
    /// Same two-override shape, applied to StringEnumConverter.
    /// </summary>
    public sealed class StringEnumConverterFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Converters.StringEnumConverter(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument StringEnumConverter constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Converters.StringEnumConverter(argument0, argument1);
        }
    }
    /// <summary>
    /// Same two-override shape, applied to VersionConverter.
    /// </summary>
    public sealed class VersionConverterFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Converters.VersionConverter(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument VersionConverter constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Converters.VersionConverter(argument0, argument1);
        }
    }
    /// <summary>
    /// Unlike the converter factories above, both overrides here call the one-argument
    /// XAttributeWrapper constructor. argument1 is not passed on, so the two creation paths make
    /// the same constructor call.
    /// </summary>
    public sealed class XAttributeWrapperFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Converters.XAttributeWrapper(argument0);
        }
        /// <summary>
        /// Builds through the same one-argument constructor as CreateInstance and does not pass
        /// argument1.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Converters.XAttributeWrapper(argument0);
        }
    }
    /// <summary>
    /// Follows the XAttributeWrapperFactory shape: both overrides construct XCommentWrapper from
    /// argument0 alone.
    /// </summary>
    public sealed class XCommentWrapperFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Converters.XCommentWrapper(argument0);
        }
        /// <summary>
        /// Makes the same one-argument constructor call as CreateInstance above.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Converters.XCommentWrapper(argument0);
        }
    }
    /// <summary>
    /// Both overrides construct XContainerWrapper from argument0 alone.
    /// </summary>
    public sealed class XContainerWrapperFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Converters.XContainerWrapper(argument0);
        }
        /// <summary>
        /// Makes the same one-argument constructor call as CreateInstance above.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Converters.XContainerWrapper(argument0);
        }
    }
    /// <summary>
    /// Both overrides construct XDeclarationWrapper from argument0 alone.
    /// </summary>
    public sealed class XDeclarationWrapperFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Converters.XDeclarationWrapper(argument0);
        }
        /// <summary>
        /// Makes the same one-argument constructor call as CreateInstance above.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Converters.XDeclarationWrapper(argument0);
        }
    }
    /// <summary>
    /// Both overrides construct XDocumentTypeWrapper from argument0 alone.
    /// </summary>
    public sealed class XDocumentTypeWrapperFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Converters.XDocumentTypeWrapper(argument0);
        }
        /// <summary>
        /// Makes the same one-argument constructor call as CreateInstance above.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Converters.XDocumentTypeWrapper(argument0);
        }
    }
    /// <summary>
    /// Both overrides construct XDocumentWrapper from argument0 alone.
    /// </summary>
    public sealed class XDocumentWrapperFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Converters.XDocumentWrapper(argument0);
        }
        /// <summary>
        /// Makes the same one-argument constructor call as CreateInstance above.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Converters.XDocumentWrapper(argument0);
        }
    }
    /// <summary>
    /// Both overrides construct XElementWrapper from argument0 alone.
    /// </summary>
    public sealed class XElementWrapperFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Converters.XElementWrapper(argument0);
        }
        /// <summary>
        /// Makes the same one-argument constructor call as CreateInstance above.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Converters.XElementWrapper(argument0);
        }
    }
    /// <summary>
    /// Both overrides construct XObjectWrapper from argument0 alone.
    /// </summary>
    public sealed class XObjectWrapperFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Converters.XObjectWrapper(argument0);
        }
        /// <summary>
        /// Makes the same one-argument constructor call as CreateInstance above.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Converters.XObjectWrapper(argument0);
        }
    }
    /// <summary>
    /// Both overrides construct XProcessingInstructionWrapper from argument0 alone.
    /// </summary>
    public sealed class XProcessingInstructionWrapperFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Converters.XProcessingInstructionWrapper(argument0);
        }
        /// <summary>
        /// Makes the same one-argument constructor call as CreateInstance above.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Converters.XProcessingInstructionWrapper(argument0);
        }
    }
    /// <summary>
    /// Both overrides construct XTextWrapper from argument0 alone.
    /// </summary>
    public sealed class XTextWrapperFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Converters.XTextWrapper(argument0);
        }
        /// <summary>
        /// Makes the same one-argument constructor call as CreateInstance above.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Converters.XTextWrapper(argument0);
        }
    }
    /// <summary>
    /// Returns to the two-argument shape: the second override passes argument1 to XmlNodeConverter
    /// as well.
    /// </summary>
    public sealed class XmlNodeConverterFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Converters.XmlNodeConverter(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument XmlNodeConverter constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Converters.XmlNodeConverter(argument0, argument1);
        }
    }
    /// <summary>
    /// Declares only a parameterless constructor and relies on ActivatorBase for creation.
    /// </summary>
    public sealed class JsonTextWriterFactory2 : UnityEngine.Internal.ActivatorBase {
        public JsonTextWriterFactory2() { }
    }
    /// <summary>
    /// Declares only a parameterless constructor and relies on ActivatorBase for creation.
    /// </summary>
    public sealed class JsonSerializerFactory2 : UnityEngine.Internal.ActivatorBase {
        public JsonSerializerFactory2() { }
    }
    /// <summary>
    /// Gives handle access to the object-keyed indexer of IJEnumerable&lt;JProperty&gt;.
    /// </summary>
    public sealed class JPropertyIndexerWrapper : UnityEngine.Internal.ActivatorBase {
        /// <summary>
        /// The key in args[0] is a handle, and the object it resolves to is passed as object to the
        /// indexer. For example, a handle that resolves to the string "id" yields a handle to
        /// this[(object)"id"].
        /// </summary>
        public static unsafe long GetItem(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Linq.IJEnumerable<global::Newtonsoft.Json.Linq.JProperty>)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance))[(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(args[0])]);
        }
    }
    /// <summary>
    /// Same as JPropertyIndexerWrapper, but the instance is cast to IJEnumerable&lt;JToken&gt;.
    /// </summary>
    public sealed class JTokenIndexerWrapper : UnityEngine.Internal.ActivatorBase {
        /// <summary>
        /// Resolves args[0] to the key object, indexes the token sequence with it, and wraps the
        /// result. A handle to an object that is not an IJEnumerable&lt;JToken&gt; makes the cast
        /// throw.
        /// </summary>
        public static unsafe long GetItem(long instance, long* args) {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle(((global::Newtonsoft.Json.Linq.IJEnumerable<global::Newtonsoft.Json.Linq.JToken>)(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(instance))[(object)global::WinRTBridge.GCHandledObjects.GCHandleToObject(args[0])]);
        }
    }
    /// <summary>
    /// Two-argument factory shape for JArray.
    /// </summary>
    public sealed class JArrayFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JArray(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument JArray constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JArray(argument0, argument1);
        }
    }
    /// <summary>
    /// Two-argument factory shape for JConstructor.
    /// </summary>
    public sealed class JConstructorFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JConstructor(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument JConstructor constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JConstructor(argument0, argument1);
        }
    }
    /// <summary>
    /// Declares only a parameterless constructor and relies on ActivatorBase for creation.
    /// </summary>
    public sealed class JsonPropertyCollectionFactory : UnityEngine.Internal.ActivatorBase {
        public JsonPropertyCollectionFactory() { }
    }
    /// <summary>
    /// Two-argument factory shape for JObject.
    /// </summary>
    public sealed class JObjectFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JObject(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument JObject constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JObject(argument0, argument1);
        }
    }
    /// <summary>
    /// Both overrides call the one-argument JProperty constructor, so argument1 is not passed on.
    /// </summary>
    public sealed class JPropertyFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JProperty(argument0);
        }
        /// <summary>
        /// Makes the same constructor call as CreateInstance above.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JProperty(argument0);
        }
    }
    /// <summary>
    /// Two-argument factory shape for JPropertyKeyedCollection.
    /// </summary>
    public sealed class JPropertyKeyedCollectionFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JPropertyKeyedCollection(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument JPropertyKeyedCollection constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JPropertyKeyedCollection(argument0, argument1);
        }
    }
    /// <summary>
    /// Both overrides call the one-argument JRaw constructor.
    /// </summary>
    public sealed class JRawFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JRaw(argument0);
        }
        /// <summary>
        /// Makes the same constructor call as CreateInstance above.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JRaw(argument0);
        }
    }
    /// <summary>
    /// Two-argument factory shape for JTokenEqualityComparer.
    /// </summary>
    public sealed class JTokenEqualityComparerFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JTokenEqualityComparer(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument JTokenEqualityComparer constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JTokenEqualityComparer(argument0, argument1);
        }
    }
    /// <summary>
    /// Both overrides call the one-argument JTokenReader constructor.
    /// </summary>
    public sealed class JTokenReaderFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JTokenReader(argument0);
        }
        /// <summary>
        /// Makes the same constructor call as CreateInstance above.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JTokenReader(argument0);
        }
    }
    /// <summary>
    /// Declares only a parameterless constructor and relies on ActivatorBase for creation.
    /// </summary>
    public sealed class JsonArrayContractFactory : UnityEngine.Internal.ActivatorBase {
        public JsonArrayContractFactory() { }
    }
    /// <summary>
    /// Declares only a parameterless constructor and relies on ActivatorBase for creation.
    /// </summary>
    public sealed class JsonObjectContractFactory : UnityEngine.Internal.ActivatorBase {
        public JsonObjectContractFactory() { }
    }
    /// <summary>
    /// Two-argument factory shape for JTokenWriter.
    /// </summary>
    public sealed class JTokenWriterFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JTokenWriter(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument JTokenWriter constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JTokenWriter(argument0, argument1);
        }
    }
    /// <summary>
    /// Declares only a parameterless constructor and relies on ActivatorBase for creation.
    /// </summary>
    public sealed class JsonDictionaryContractFactory : UnityEngine.Internal.ActivatorBase {
        public JsonDictionaryContractFactory() { }
    }
    /// <summary>
    /// Both overrides call the one-argument JValue constructor.
    /// </summary>
    public sealed class JValueFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JValue(argument0);
        }
        /// <summary>
        /// Makes the same constructor call as CreateInstance above.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JValue(argument0);
        }
    }
    /// <summary>
    /// Two-argument factory shape for JsonLoadSettings.
    /// </summary>
    public sealed class JsonLoadSettingsFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JsonLoadSettings(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument JsonLoadSettings constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JsonLoadSettings(argument0, argument1);
        }
    }
    /// <summary>
    /// Two-argument factory shape for JsonMergeSettings.
    /// </summary>
    public sealed class JsonMergeSettingsFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JsonMergeSettings(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument JsonMergeSettings constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JsonMergeSettings(argument0, argument1);
        }
    }
    /// <summary>
    /// Declares only a parameterless constructor and relies on ActivatorBase for creation.
    /// </summary>
    public sealed class JsonStringContractFactory : UnityEngine.Internal.ActivatorBase {
        public JsonStringContractFactory() { }
    }
    /// <summary>
    /// Declares only a parameterless constructor and relies on ActivatorBase for creation.
    /// </summary>
    public sealed class JsonLinqContractFactory : UnityEngine.Internal.ActivatorBase {
        public JsonLinqContractFactory() { }
    }
    /// <summary>
    /// Declares only a parameterless constructor and relies on ActivatorBase for creation.
    /// </summary>
    public sealed class JsonValidatingReaderFactory2 : UnityEngine.Internal.ActivatorBase {
        public JsonValidatingReaderFactory2() { }
    }
    /// <summary>
    /// Declares only a parameterless constructor and relies on ActivatorBase for creation.
    /// </summary>
    public sealed class JsonSchemaNodeFactory : UnityEngine.Internal.ActivatorBase {
        public JsonSchemaNodeFactory() { }
    }
    /// <summary>
    /// Declares only a parameterless constructor and relies on ActivatorBase for creation.
    /// </summary>
    public sealed class JsonSchemaResolverFactory : UnityEngine.Internal.ActivatorBase {
        public JsonSchemaResolverFactory() { }
    }
    /// <summary>
    /// Declares only a parameterless constructor and relies on ActivatorBase for creation.
    /// </summary>
    public sealed class JsonSchemaWriterFactory : UnityEngine.Internal.ActivatorBase {
        public JsonSchemaWriterFactory() { }
    }
    /// <summary>
    /// Two-argument factory shape for the JSONPath ArrayIndexFilter.
    /// </summary>
    public sealed class ArrayIndexFilterFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JsonPath.ArrayIndexFilter(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument ArrayIndexFilter constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JsonPath.ArrayIndexFilter(argument0, argument1);
        }
    }
    /// <summary>
    /// Two-argument factory shape for ArrayMultipleIndexFilter.
    /// </summary>
    public sealed class ArrayMultipleIndexFilterFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JsonPath.ArrayMultipleIndexFilter(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument ArrayMultipleIndexFilter constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JsonPath.ArrayMultipleIndexFilter(argument0, argument1);
        }
    }
    /// <summary>
    /// Two-argument factory shape for ArraySliceFilter.
    /// </summary>
    public sealed class ArraySliceFilterFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JsonPath.ArraySliceFilter(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument ArraySliceFilter constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JsonPath.ArraySliceFilter(argument0, argument1);
        }
    }
    /// <summary>
    /// Two-argument factory shape for BooleanQueryExpression.
    /// </summary>
    public sealed class BooleanQueryExpressionFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JsonPath.BooleanQueryExpression(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument BooleanQueryExpression constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JsonPath.BooleanQueryExpression(argument0, argument1);
        }
    }
    /// <summary>
    /// Two-argument factory shape for CompositeExpression.
    /// </summary>
    public sealed class CompositeExpressionFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JsonPath.CompositeExpression(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument CompositeExpression constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JsonPath.CompositeExpression(argument0, argument1);
        }
    }
    /// <summary>
    /// Two-argument factory shape for FieldFilter.
    /// </summary>
    public sealed class FieldFilterFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JsonPath.FieldFilter(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument FieldFilter constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JsonPath.FieldFilter(argument0, argument1);
        }
    }
    /// <summary>
    /// Two-argument factory shape for FieldMultipleFilter.
    /// </summary>
    public sealed class FieldMultipleFilterFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JsonPath.FieldMultipleFilter(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument FieldMultipleFilter constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JsonPath.FieldMultipleFilter(argument0, argument1);
        }
    }
    /// <summary>
    /// Both overrides call the one-argument JPath constructor, so argument1 is not passed on.
    /// </summary>
    public sealed class JPathFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JsonPath.JPath(argument0);
        }
        /// <summary>
        /// Makes the same constructor call as CreateInstance above.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JsonPath.JPath(argument0);
        }
    }
    /// <summary>
    /// Declares only a parameterless constructor and relies on ActivatorBase for creation.
    /// </summary>
    public sealed class JsonPathTokenFactory : UnityEngine.Internal.ActivatorBase {
        public JsonPathTokenFactory() { }
    }
    /// <summary>
    /// Declares only a parameterless constructor and relies on ActivatorBase for creation.
    /// </summary>
    public sealed class JsonPathScannerFactory : UnityEngine.Internal.ActivatorBase {
        public JsonPathScannerFactory() { }
    }
    /// <summary>
    /// Two-argument factory shape for QueryFilter.
    /// </summary>
    public sealed class QueryFilterFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JsonPath.QueryFilter(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument QueryFilter constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JsonPath.QueryFilter(argument0, argument1);
        }
    }
    /// <summary>
    /// Declares only a parameterless constructor and relies on ActivatorBase for creation.
    /// </summary>
    public sealed class JsonSchemaTypeFactory : UnityEngine.Internal.ActivatorBase {
        public JsonSchemaTypeFactory() { }
    }
    /// <summary>
    /// Declares only a parameterless constructor and relies on ActivatorBase for creation.
    /// </summary>
    public sealed class JsonSchemaNodeCollectionFactory : UnityEngine.Internal.ActivatorBase {
        public JsonSchemaNodeCollectionFactory() { }
    }
    /// <summary>
    /// Two-argument factory shape for ScanFilter.
    /// </summary>
    public sealed class ScanFilterFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Linq.JsonPath.ScanFilter(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument ScanFilter constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Linq.JsonPath.ScanFilter(argument0, argument1);
        }
    }
    /// <summary>
    /// Two-argument factory shape for JsonSchema.
    /// </summary>
    public sealed class JsonSchemaFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Schema.JsonSchema(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument JsonSchema constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Schema.JsonSchema(argument0, argument1);
        }
    }
    /// <summary>
    /// Both overrides call the one-argument JsonSchemaBuilder constructor.
    /// </summary>
    public sealed class JsonSchemaBuilderFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Schema.JsonSchemaBuilder(argument0);
        }
        /// <summary>
        /// Makes the same constructor call as CreateInstance above.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Schema.JsonSchemaBuilder(argument0);
        }
    }
    /// <summary>
    /// Declares only a parameterless constructor and relies on ActivatorBase for creation.
    /// </summary>
    public sealed class JsonSchemaExtensionFactory : UnityEngine.Internal.ActivatorBase {
        public JsonSchemaExtensionFactory() { }
    }
    /// <summary>
    /// Declares only a parameterless constructor and relies on ActivatorBase for creation.
    /// </summary>
    public sealed class JsonSchemaValidatorFactory : UnityEngine.Internal.ActivatorBase {
        public JsonSchemaValidatorFactory() { }
    }
    /// <summary>
    /// Two-argument factory shape for JsonSchemaGenerator.
    /// </summary>
    public sealed class JsonSchemaGeneratorFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Schema.JsonSchemaGenerator(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument JsonSchemaGenerator constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Schema.JsonSchemaGenerator(argument0, argument1);
        }
    }
    /// <summary>
    /// Two-argument factory shape for JsonSchemaModel, the last factory in the file.
    /// </summary>
    public sealed class JsonSchemaModelFactory : UnityEngine.Internal.ActivatorBase {
        public override object CreateInstance(global::System.UIntPtr argument0) {
            return new global::Newtonsoft.Json.Schema.JsonSchemaModel(argument0);
        }
        /// <summary>
        /// Forwards both arguments to the two-argument JsonSchemaModel constructor.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(global::System.UIntPtr argument0, long* argument1) {
            return new global::Newtonsoft.Json.Schema.JsonSchemaModel(argument0, argument1);
        }
    }
}
