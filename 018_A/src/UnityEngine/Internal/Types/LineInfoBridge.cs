/*
 * Reads IJsonLineInfo members for callers that hold objects only as GC handles: each static method
 * turns the instance handle back into its object, casts it to IJsonLineInfo, reads one member and
 * returns a new handle wrapping that result. The args pointer is never read, and an object lacking
 * the interface makes the cast throw InvalidCastException.
 */
namespace UnityEngine.Internal.Types {
    
    
    public sealed class LineInfoBridge : UnityEngine.Internal.ActivatorBase {
        
        public static unsafe long GetLineNumberHandle(long instance, long* args) {
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Newtonsoft.Json.IJsonLineInfo)(WinRTBridge.GCHandledObjects.GCHandleToObject(instance))).LineNumber);
        }
        
        public static unsafe long GetLinePositionHandle(long instance, long* args) {
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Newtonsoft.Json.IJsonLineInfo)(WinRTBridge.GCHandledObjects.GCHandleToObject(instance))).LinePosition);
        }
        
        public static unsafe long GetHasLineInfoHandle(long instance, long* args) {
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Newtonsoft.Json.IJsonLineInfo)(WinRTBridge.GCHandledObjects.GCHandleToObject(instance))).HasLineInfo());
        }
    }
}
