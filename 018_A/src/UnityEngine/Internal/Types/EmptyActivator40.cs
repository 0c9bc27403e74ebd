/*
 * Sealed ActivatorBase subclass adding nothing beyond a constructor that calls base.
 */
namespace UnityEngine.Internal.Types {
    public sealed class EmptyActivator40 : UnityEngine.Internal.ActivatorBase {
        
        public EmptyActivator40() : 
                base() {
        }
    }
}
