/*
 * Stores and reads the app's on/off switches and one battery text value in the device's local
 * application settings, one named entry per switch. Each setter goes through SetProperty or the
 * battery setter, which write straight into ApplicationData.Current.LocalSettings. Each getter
 * goes through GetProperty or GetBatteryLifeTimeProperty, which read the same entry back and fall
 * back to a default the caller supplies. Reading a default never writes it, so an entry stays
 * absent until a setter runs. The shared key string is the only link between a setter and its
 * getter.
 */
using System;
using Windows.Storage;
using Logger;
using static Logger.PriorityEnum;

namespace FenneTor
{
    public sealed class AppSettingsManager : ISettingManagerClass
    {
        //Default value
        private bool DEFAULT_IS_SYNC_ALLOWED { get { return true; } }
        private bool DEFAULT_REGISTRATION_STATUS { get { return false; } }
        /// <summary>
        /// Like the other defaults, reading it writes nothing, so GetLoggingStatus leaves the
        /// stored setting as it is.
        /// </summary>
        private bool DEFAULT_LOG_FILE_GENERATION { get { return false; } }
        private bool DEFAULT_NOTIFICATION_STATUS { get { return false; } }
        private bool DEFAULT_WIFI_ONLY_STATUS { get { return true; } }
        private bool DEFAULT_LIVE_REPORTING_STATUS { get { return false; } }
        private bool DEFAULT_OEMNATIVE_IS_ALLOWED { get { return true; } }
        private bool DEFAULT_INI_EXTRACTION_IS_ALLOWED { get { return true; } }
        private bool DEFAULT_CAB_EXTRACTION_IS_ALLOWED { get { return true; } }

        private bool TOTAL_INTERNAL_STORAGE_USING_OEM { get { return true; } }

        private bool DEFAULT_LOCATION_ENABLED { get { return true; } }
        private bool DEFAULT_SIM_ENABLED { get { return true; } }
        private bool DEFAULT_CONFIGURED_EMAIL_ENABLED { get { return true; } }
        private bool DEFAULT_BLUETOOTH_MAC_ADDRESS_ENABLED { get { return true; } }
        private bool DEFAULT_WIFI_MAC_ADDRESS_ENABLED { get { return true; } }

        //string propertis name
        private static string IS_SYNC_ALLOWED = "IS_SYNC_ALLOWED";
        /// <summary>
        /// These strings are the stored key names. Renaming one leaves values saved under the old
        /// name unread, and the getter falls back to its default.
        /// </summary>
        private static string INIT_DATABASE = "INIT_DATABASE";
        private static string IS_DEVICE_REGISTERED = "IS_DEVICE_REGISTERED";
        private static string NOTIFICATION_STATUS = "NOTIFICATION_STATUS";
        private static string SEND_DATA_ONLY_WIFI = "Send_Data_Only_Wifi";
        private static string LIVE_REPORTING_STATUS = "LIVE_REPORTING_STATUS";
        private static string BATTERY_LIFE_TIME = "BATTERY_LIFE_TIME";
        /// <summary>
        /// GetBatteryLifeTimeStatus returns this when no battery text is stored or the stored text
        /// is empty.
        /// </summary>
        private string DEFAULT_BATTERY_LIFE_TIME { get { return string.Empty; } }

        private static string OEMNATIVE_SERVICE_STATUS = "OEMNATIVE_SERVICE_STATUS";
        private static string INI_EXTRACTION_SERVICE_STATUS = "INI_EXTRACTION_SERVICE_STATUS";
        private static string CAB_EXTRACTION_SERVICE_STATUS = "CAB_EXTRACTION_SERVICE_STATUS";
        private static string TOTAL_INTERNAL_STORAGE_USING_OEM_STATUS = "TOTAL_INTERNAL_STORAGE_USING_OEM_STATUS";

        private static string LOCATION_ENABLED = "LOCATION_ENABLED";
        private static string SIM_ENABLED = "SIM_ENABLED";
        private static string CONFIGURED_EMAIL_ENABLED = "CONFIGURED_EMAIL_ENABLED";
        private static string BLUETOOTH_MAC_ADDRESS_ENABLED = "BLUETOOTH_MAC_ADDRESS_ENABLED";
        private static string WIFI_MAC_ADDRESS_ENABLED = "WIFI_MAC_ADDRESS_ENABLED";


        public void SetLiveReportingStatus(bool val)
        {
            SetProperty(LIVE_REPORTING_STATUS, val);
        }

        /// <summary>
        /// Writes the default of true explicitly. After this the entry exists, and GetSyncStatus
        /// returns the stored value instead of falling back.
        /// </summary>
        public void SetDefaultSyncStatus()
        {
            SetProperty(IS_SYNC_ALLOWED, DEFAULT_IS_SYNC_ALLOWED);
        }

        public void SetSyncStatus(bool val)
        {
            SetProperty(IS_SYNC_ALLOWED, val);
        }

        public void SetNotificationStatus(bool val)
        {
            SetProperty(NOTIFICATION_STATUS, val);
        }

        // Register Device        
        public void SetRegistrationStatus(bool val)
        {
            SetProperty(IS_DEVICE_REGISTERED, val);
        }

        #region Log File Generation

        public void SetLoggingStatus(bool val)
        {
            // The key is Logger's constant, not a local one, so the entry used here is whatever
            // name Logger defines.
            SetProperty(Logger.LogFileConstant.CREATE_LOG_FILE, val);
        }

        public void SetDefaultLoggingStatus()
        {
            // Stores false explicitly; GetLoggingStatus also returns false for a missing entry,
            // but after this call the entry exists.
            SetProperty(Logger.LogFileConstant.CREATE_LOG_FILE, DEFAULT_LOG_FILE_GENERATION);
        }

        #endregion

        #region Allow upload ON WiFi Only

        public void SetUploadOnWifiStatus(bool val)
        {
            SetProperty(SEND_DATA_ONLY_WIFI, val);
        }

        #endregion

        #region DBInitialize Manager    

        public void SetDBInitStatus(bool val)
        {
            SetProperty(INIT_DATABASE, val);
        }
        #endregion

        /// <summary>
        /// Set value in LocalSetting.
        /// </summary>
        private void SetProperty(string propertyName, bool val)
        {
            // A null or empty name is skipped without writing anything; every caller in this class
            // passes a non-empty constant.
            if (!string.IsNullOrEmpty(propertyName))
            {
                // The bool is boxed into the settings map and replaces any earlier value under the
                // same key. GetProperty later reads it back through its string form.
                ApplicationData.Current.LocalSettings.Values[propertyName] = val;
            }
        }

        #region Battery LifeTime

        public void SetBatteryLifeTimeStatus(string val)
        {
            SetBatteryLifeTimeStatus(BATTERY_LIFE_TIME, val);
        }

        private void SetBatteryLifeTimeStatus(string propertyName, string val)
        {
            if (!string.IsNullOrEmpty(propertyName))
            {
                ApplicationData.Current.LocalSettings.Values[propertyName] = val;
            }
        }

        #endregion

        #region ATTEST

        /// <summary>
        /// Each attest switch has its own key and is read back by the matching Get method near the
        /// end of the class, where a missing entry counts as enabled.
        /// </summary>
        public void SetLocationStatus(bool val)
        {
            SetProperty(LOCATION_ENABLED, val);
        }

        public void SetSIMStatus(bool val)
        {
            SetProperty(SIM_ENABLED, val);
        }

        public void SetConfiguredEmailStatus(bool val)
        {
            SetProperty(CONFIGURED_EMAIL_ENABLED, val);
        }

        public void SetBluetoothMACAddress(bool val)
        {
            SetProperty(BLUETOOTH_MAC_ADDRESS_ENABLED, val);
        }

        public void SetWiFiMACAddress(bool val)
        {
            SetProperty(WIFI_MAC_ADDRESS_ENABLED, val);
        }

        #endregion
    
        /// <summary>
        /// Live reporting defaults to off, so this reads false until SetLiveReportingStatus(true)
        /// runs.
        /// </summary>
        public bool GetLiveReportingStatus()
        {
            return GetProperty(LIVE_REPORTING_STATUS, DEFAULT_LIVE_REPORTING_STATUS);
        }

        public bool GetSyncStatus()
        {
            return GetProperty(IS_SYNC_ALLOWED, DEFAULT_IS_SYNC_ALLOWED);
        }

        public bool GetRegistrationStatus()
        {
            return GetProperty(IS_DEVICE_REGISTERED, DEFAULT_REGISTRATION_STATUS);
        }

        public bool GetNotificationStatus()
        {
            return GetProperty(NOTIFICATION_STATUS, DEFAULT_NOTIFICATION_STATUS);
        }

        #region Log File Generation

        public bool GetLoggingStatus()
        {
            return GetProperty(Logger.LogFileConstant.CREATE_LOG_FILE, DEFAULT_LOG_FILE_GENERATION);
        }

        #endregion

        #region Allow upload ON WiFi Only

        public bool GetUploadOnWifiStatus()
        {
            return GetProperty(SEND_DATA_ONLY_WIFI, DEFAULT_WIFI_ONLY_STATUS);
        }

        #endregion

        #region DBInitialize Manager    

        public bool IsDBInitDone()
        {
            // Uses a literal false default instead of a DEFAULT_ property. A fresh install reports
            // the database as not initialised until SetDBInitStatus(true) runs.
            return GetProperty(INIT_DATABASE, false);
        }

        #endregion

        /// <summary>
        /// Get value in localsetting.
        /// </summary>
        private bool GetProperty(string propertyName, bool val)
        {
            ApplicationDataContainer localSettings =
            ApplicationData.Current.LocalSettings;

            bool result = val;
            // Convert.ToString turns a missing entry (null) into an empty string and a stored bool
            // into "True" or "False", so one string check covers both absent and present entries.
            string ret = Convert.ToString(localSettings.Values[propertyName]);

            try
            {
                // Example: stored true becomes "True" and parses back to true. Nothing stored
                // gives "" and returns val. Stored text such as "1" makes Convert.ToBoolean throw
                // FormatException, which is handled below.
                result = string.IsNullOrEmpty(ret) ? val : Convert.ToBoolean(ret);
            }
            catch (Exception)
            {
                // Unparsable stored text is reported as the caller's default rather than as an
                // exception.
                result = val;
            }

            return result;
        }
        #region Battery LifeTime

        public string GetBatteryLifeTimeStatus()
        {
            return GetBatteryLifeTimeProperty(BATTERY_LIFE_TIME, DEFAULT_BATTERY_LIFE_TIME);
        }

        private string GetBatteryLifeTimeProperty(string propertyName, string val)
        {
            string result = string.Empty;
            string ret = Convert.ToString(ApplicationData.Current.LocalSettings.Values[propertyName]);
            try
            {
                // Converting a string to a string returns the same text, so the result is the
                // stored text, or val when the entry is missing or empty.
                result = string.IsNullOrEmpty(ret) ? val : Convert.ToString(ret);
            }
            catch (Exception)
            {
                result = val;
            }

            return result;
        }

        #endregion

        #region oemnative, inidecompression, cabdecompression.

        /// <summary>
        /// These read their keys through GetProperty with a default of true, so an absent entry
        /// counts as enabled.
        /// </summary>
        public bool GetOemNativeStatus()
        {
            return GetProperty(OEMNATIVE_SERVICE_STATUS, DEFAULT_OEMNATIVE_IS_ALLOWED);
        }

        public bool GetIniExtractionStatus()
        {
            return GetProperty(INI_EXTRACTION_SERVICE_STATUS, DEFAULT_INI_EXTRACTION_IS_ALLOWED);
        }

        public bool GetCabExtractionStatus()
        {
            return GetProperty(CAB_EXTRACTION_SERVICE_STATUS, DEFAULT_CAB_EXTRACTION_IS_ALLOWED);
        }

        public bool GetTotalInternalStorageUsingOEM()
        {
            return GetProperty(TOTAL_INTERNAL_STORAGE_USING_OEM_STATUS, TOTAL_INTERNAL_STORAGE_USING_OEM);
        }

        public bool GetLocationStatus()
        {
            return GetProperty(LOCATION_ENABLED, DEFAULT_LOCATION_ENABLED);
        }

        public bool GetSIMStatus()
        {
            return GetProperty(SIM_ENABLED, DEFAULT_SIM_ENABLED);
        }

        public bool GetConfiguredEmailStatus()
        {
            return GetProperty(CONFIGURED_EMAIL_ENABLED, DEFAULT_CONFIGURED_EMAIL_ENABLED);
        }

        public bool GetBluetoothMACAddress()
        {
            return GetProperty(BLUETOOTH_MAC_ADDRESS_ENABLED, DEFAULT_BLUETOOTH_MAC_ADDRESS_ENABLED);
        }

        public bool GetWiFiMACAddress()
        {
            return GetProperty(WIFI_MAC_ADDRESS_ENABLED, DEFAULT_WIFI_MAC_ADDRESS_ENABLED);
        }
        #endregion
    
    }
}
