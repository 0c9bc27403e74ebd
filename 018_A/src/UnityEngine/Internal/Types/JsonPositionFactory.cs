/*
 * Produces default(JsonPosition) for ActivatorBase callers; neither override reads argument0 or
 * argument1, so every call gives the same default value.
 */
namespace UnityEngine.Internal.Types {
    using System;
    
    
    public sealed class JsonPositionFactory : UnityEngine.Internal.ActivatorBase {
        
        public override object CreateInstance(nuint argument0) {
            return default(Newtonsoft.Json.JsonPosition);
        }
        
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, long* argument1) {
            return default(Newtonsoft.Json.JsonPosition);
        }
    }
}
