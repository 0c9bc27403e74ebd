namespace Brarovo.Front.Api.PaymentAutoPostingPlugin.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resource() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Brarovo.Front.Api.PaymentAutoPostingPlugin.Resources.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment auto posting.
        /// </summary>
        internal static string PaymentAutoPostingPlugin {
            get {
                return ResourceManager.GetString("PaymentAutoPostingPlugin");
            }
        }
    }
}
