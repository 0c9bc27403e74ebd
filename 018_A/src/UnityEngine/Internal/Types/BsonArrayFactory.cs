/*
 * Creates BsonArray objects for ActivatorBase callers: CreateInstance passes argument0 to a
 * one-argument constructor, and the pointer override passes argument0 and argument1 to a
 * two-argument one.
 */
namespace UnityEngine.Internal.Types {
    using System;
    
    
    public sealed class BsonArrayFactory : UnityEngine.Internal.ActivatorBase {
        
        public override object CreateInstance(nuint argument0) {
            return new Newtonsoft.Json.Bson.BsonArray(argument0);
        }
        
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, long* argument1) {
            return new Newtonsoft.Json.Bson.BsonArray(argument0, argument1);
        }
    }
}
