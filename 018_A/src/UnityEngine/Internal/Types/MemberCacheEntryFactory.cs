/*
 * Creates ReflectionUtils.MemberCacheEntry objects for ActivatorBase callers: CreateInstance
 * passes the native-sized argument0 to a one-argument constructor, while the pointer override
 * hands argument0 and argument1 to a two-argument constructor.
 */
namespace UnityEngine.Internal.Types {
    using System;
    
    
    public sealed class MemberCacheEntryFactory : UnityEngine.Internal.ActivatorBase {
        
        public override object CreateInstance(nuint argument0) {
            return new Newtonsoft.Json.Utilities.ReflectionUtils.MemberCacheEntry(argument0);
        }
        
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(nuint argument0, long* argument1) {
            return new Newtonsoft.Json.Utilities.ReflectionUtils.MemberCacheEntry(argument0, argument1);
        }
    }
}
