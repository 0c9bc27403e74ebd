/*
 * Reads and writes IXmlDeclaration properties for callers that hold objects as GC handles. Every
 * method first turns the instance handle back into its object and casts it to IXmlDeclaration, so
 * an object without that interface throws InvalidCastException. Getters wrap the property value in
 * a new GC handle and ignore args. Only Encoding and Standalone have setters, and each setter
 * reads its string from the first slot of args.
 */
namespace UnityEngine.Internal.Types {
    
    
    public sealed class XmlDeclarationBridge : UnityEngine.Internal.ActivatorBase {
        
        public static unsafe long GetEncodingHandle(long instance, long* args) {
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Newtonsoft.Json.Converters.IXmlDeclaration)(WinRTBridge.GCHandledObjects.GCHandleToObject(instance))).Encoding);
        }
        
        public static unsafe long GetStandaloneHandle(long instance, long* args) {
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Newtonsoft.Json.Converters.IXmlDeclaration)(WinRTBridge.GCHandledObjects.GCHandleToObject(instance))).Standalone);
        }
        
        public static unsafe long GetVersionHandle(long instance, long* args) {
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Newtonsoft.Json.Converters.IXmlDeclaration)(WinRTBridge.GCHandledObjects.GCHandleToObject(instance))).Version);
        }
        
        /// <summary>
        /// args[0] must hold the address of a null-terminated UTF-16 string, which PtrToStringUni
        /// copies into a managed string; a zero pointer yields null.
        /// </summary>
        public static unsafe long SetEncodingFromHandle(long instance, long* args) {
            ((Newtonsoft.Json.Converters.IXmlDeclaration)(WinRTBridge.GCHandledObjects.GCHandleToObject(instance))).Encoding = System.Runtime.InteropServices.Marshal.PtrToStringUni(((System.IntPtr)(*(((nint*)(args))))));
            // Both setters return this same fixed value after assigning; the new value is not
            // echoed back.
            return -1L;
        }
        
        /// <summary>
        /// Reads args[0] the same way as SetEncodingFromHandle, so the same pointer rules apply.
        /// </summary>
        public static unsafe long SetStandaloneFromHandle(long instance, long* args) {
            ((Newtonsoft.Json.Converters.IXmlDeclaration)(WinRTBridge.GCHandledObjects.GCHandleToObject(instance))).Standalone = System.Runtime.InteropServices.Marshal.PtrToStringUni(((System.IntPtr)(*(((nint*)(args))))));
            return -1L;
        }
    }
}
