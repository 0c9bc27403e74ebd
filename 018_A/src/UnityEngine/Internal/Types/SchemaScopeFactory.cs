/*
 * Creates JsonValidatingReader.SchemaScope objects for ActivatorBase callers from the native-sized
 * argument0 alone.
 */
namespace UnityEngine.Internal.Types {
    using System;
    
    
    public sealed class SchemaScopeFactory : UnityEngine.Internal.ActivatorBase {
        
        public override object CreateInstance(nuint argument0) {
            return new Newtonsoft.Json.JsonValidatingReader.SchemaScope(argument0);
        }
        
        /// <summary>
        /// argument1 goes unused here; the same one-argument constructor as CreateInstance runs.
        /// </summary>
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, long* argument1) {
            return new Newtonsoft.Json.JsonValidatingReader.SchemaScope(argument0);
        }
    }
}
