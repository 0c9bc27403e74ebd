namespace Brarovo.Front.Api.ExternalCompanyInfoService.Properties {
    
    
    /// <summary>
    /// Each property is one company-info provider's parameters, as key=value lines; the plug-in uses
    /// the first whose IsActive is true and sends its lines with every lookup.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w3." +
            "org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n  <strin" +
            "g>IsActive=true</string>\r\n  <string>Provider=registry</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection PrimaryProvider {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["PrimaryProvider"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w3." +
            "org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n  <strin" +
            "g>IsActive=false</string>\r\n  <string>Provider=reserve</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection ReserveProvider {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ReserveProvider"]));
            }
        }
    }
}
