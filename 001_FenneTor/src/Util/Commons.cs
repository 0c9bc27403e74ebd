/*
 * Static helpers shared across the app for settings counters, connectivity checks, message dialogs
 * and toasts, time and size formatting, background task registration, log zipping, device portal
 * probing and server URL selection. Counters and preferences live in
 * ApplicationData.Current.LocalSettings under fixed keys. AddBugCount and GetBugCount share
 * "bug_report", SetApplicationCrashCount and GetApplicationCrashCount share the crash count key,
 * and GetRandomRating keeps its rotation index there. GetDeviceHealth gathers those counters with
 * battery and storage figures into one JSON string. RegisterAllTask passes each task name and
 * entry point through TaskRegistration, which skips names already registered before
 * RegisterBackgroundTask builds the task. Many methods catch and log exceptions rather than
 * throwing, and return a fallback value where they return anything.
 */
using DB;
using FenneTor.Dto;
using FenneTor.Dto.Device;
using FenneTor.Util;
using Logger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OEMNativeServiceClientRuntime;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Windows.ApplicationModel.Background;
using Windows.Data.Xml.Dom;
using Windows.Foundation;
using Windows.Networking.Connectivity;
using Windows.Security.Cryptography.Certificates;
using Windows.Storage;
using Windows.System;
using Windows.UI.Notifications;
using Windows.UI.Popups;
using Windows.Web.Http;
using Windows.Web.Http.Filters;
using NotificationPriority = FenneTor.BuildQuality;

namespace FenneTor.Util
{
    /// <summary>
    /// Nearly all members are static. An instance is created only so that CommandHandlers can be
    /// handed to a dialog command as its callback, and an instance carries no state of its own,
    /// since every field here is a constant.
    /// </summary>
    internal sealed class Commons : ICommonClass
    {
        /// <summary>
        /// Each entry point and name pair below feeds one TaskRegistration call in RegisterAllTask.
        /// The name is the only thing TaskRegistration compares against existing registrations.
        /// Renaming a constant therefore adds a second registration next to the old one, unless
        /// something else unregisters the old one.
        /// </summary>
        private const string BGTimeTriggeredTaskEntryPoint = "FenneTor.HeartbeatBackgroundTask";
        private const string BGTimeTriggeredTaskName = "DABackgroundTask";

        private const string BGUserAwayTriggeredTaskEntryPoint = "FenneTor.ScreenOffTimeTask";
        private const string BGUserAwayTriggeredTaskName = "UserAwayTask";

        private const string BGUserPresentTriggeredTaskEntryPoint = "FenneTor.UserPresentTask";
        private const string BGUserPresentTriggeredTaskName = "UserPresentTask";

        private const string BGPowerStateTriggeredTaskEntryPoint = "FenneTor.PowerStateChangeTask";
        private const string BGPowerStateTriggeredTaskName = "PowerStateChangeStatus";

        private const string Background60MinsTaskEntryPoint = "FenneTor.Background60MinsTask2";
        private const string Background60MinsTaskName = "Background60MinsTask";

        private const string Background30MinsTaskEntryPoint = "FenneTor.Background30MinsTask2";
        private const string Background30MinsTaskName = "Background30MinsTask";

        private const string Background24HrsTaskEntryPoint = "FenneTor.Background24HrsTask2";
        private const string Background24HrsTaskkName = "Background24HrsTask";

        private const string PushNotificationTaskEntryPoint = "FenneTor.PushNotificationTask";
        private const string PushNotificationTaskName = "PushNotificationTask";

        /// <summary>
        /// Toast notification
        /// </summary>
        /// <param name="notificationStatus"></param>
        /// <param name="message"></param>
        public static void ShowToastNotification(NotificationPriority notificationStatus, string message)
        {
            // The toast is shown when the user's notification setting is on. A Production priority
            // toast is shown regardless of that setting. Every other priority is dropped without
            // any trace while notifications are off.
            AppSettingsManager preferences = new AppSettingsManager();
            if (preferences.GetNotificationStatus() || NotificationPriority.Production == notificationStatus)
            {
                // The ToastImageAndText01 template has one text element and one image element,
                // which is why both are filled at index 0 below.
                Windows.Data.Xml.Dom.XmlDocument toastXML = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastImageAndText01);
                toastXML.GetElementsByTagName("text")[0].AppendChild(toastXML.CreateTextNode(message));
                XmlNodeList images = toastXML.GetElementsByTagName("image");
                ((XmlElement)images[0]).SetAttribute("src", "ms-appx:///Images/logo-80px-80px.png");
                ((XmlElement)images[0]).SetAttribute("alt", "logo");

                // The launch attribute set below is the argument the app receives when the user
                // taps the toast. Production toasts point at the job notifications page, and all
                // other priorities point at the main page.
                IXmlNode toastNode = toastXML.SelectSingleNode("/toast");
                ((XmlElement)toastNode).SetAttribute("duration", "short");
                String paramString = string.Empty;

                if (NotificationPriority.Production == notificationStatus)
                {
                    paramString = "#/JobNotificationsPre.xaml?param1=" + 12345;
                }
                else
                {
                    paramString = "#/MainPage.xaml?param1=" + 12345;
                }
                ((XmlElement)toastNode).SetAttribute("launch", paramString);
                ToastNotification toast = new ToastNotification(toastXML);
                ToastNotificationManager.CreateToastNotifier().Show(toast);
            }
        }

        /// <summary>
        /// To function as a counter of total reported bugs we want to do 
        /// two things. First if the firmware is not the same we reset the counter.
        /// </summary>
        public static void AddBugCount()
        {
            // The counter is tied to the firmware reported by DeviceDetails. A report under the
            // same firmware adds one, while a first report or a new firmware restarts the count at
            // 1 and stores that firmware. Example: stored firmware A with count 4 and current A
            // gives 5; current B gives 1 and stores B. Only failures inside the try are swallowed,
            // without logging; the firmware lookup just below sits outside it.
            ApplicationDataContainer appSettings = ApplicationData.Current.LocalSettings;
            String firmwareVersion = DeviceDetails.GetDeviceFirmVersion();
            int count = 0;
            try
            {
                // Convert.ToString and Convert.ToInt32 turn a missing (null) entry into an empty
                // string and 0. The first ever call therefore goes to the reset branch and stores
                // a count of 1.
                String firmware = Convert.ToString(appSettings.Values["firmwareVersion"]);
                //Safe conversion for int since an uninitalized value
                count = Convert.ToInt32(appSettings.Values["bug_report"]);

                if ((!string.IsNullOrEmpty(firmware)) && firmwareVersion.Equals(firmware))
                {
                    count += 1;
                }
                else
                {
                    count = 1;
                    appSettings.Values["firmwareVersion"] = firmwareVersion;
                }
                appSettings.Values["bug_report"] = count;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Get Length Of TextBlock Content From Action Center
        /// </summary>
        /// <param name="_inputString"></param>
        /// <returns></returns>
        public static int GetLengthOfTextBlockContentFromActionCenter(string _inputString)
        {
            // Estimates how many text lines a message needs. With newlines it counts the pieces
            // after splitting on '\n'; otherwise it allows one line per ten characters. It then
            // adds one. Examples: "a\nb\nc" gives 3 + 1 = 4, and a trailing newline as in "a\n"
            // gives 2 + 1 = 3. Null or empty input returns 0, and exceptions are logged and also
            // give 0.
            int textBlockContentLength = 0;
            try
            {
                if (!String.IsNullOrEmpty(_inputString))
                {
                    string[] myWords = _inputString.Split("\n".ToCharArray());
                    var newLineCount = myWords.Count();

                    if (myWords != null && newLineCount > 1)
                    {
                        textBlockContentLength = myWords.Count();
                    }
                    else
                    {
                        // This is integer division, so a single line shorter than ten characters
                        // contributes 0 and the final result is 1. A 25-character line gives 25 /
                        // 10 = 2, then 3.
                        textBlockContentLength = (myWords[0].Length / 10);
                    }
                    textBlockContentLength++;
                }
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Detailed.GetHashCode(), " Exception on Commons.GetLengthOfTextBlockContent() " + ex.Message);
            }
            return textBlockContentLength;
        }

        /// <summary>
        /// Get the Application crash count from ApplicationDataContainer
        /// Get the null bug count and reset to 0
        /// </summary>
        public static int GetBugCount()
        {
            // Reads the counter that AddBugCount maintains. When the key has never been written,
            // it stores 0 so that later reads find a value. A stored value that cannot be
            // converted is reported as 0 but left in settings unchanged.
            int bugCount = 0;
            ApplicationDataContainer appSettings = ApplicationData.Current.LocalSettings;
            object numberOfBugs = appSettings.Values["bug_report"];
            if (numberOfBugs == null)
            {
                appSettings.Values["bug_report"] = bugCount;
            }
            else
            {
                try
                {
                    //Safe conversion for int since an uninitalized value
                    bugCount = Convert.ToInt32(numberOfBugs);
                }
                catch (Exception)
                {
                }
            }
            return bugCount;
        }

        /// <summary>
        /// Methd to find the network type
        /// </summary>
        /// <returns></returns>
        public static ConnectionKind GetConnectionType()
        {
            // Returns Wifi or Sim only when there is internet-level connectivity. No active
            // interface, no internet profile, local-only access, or a profile that is neither WLAN
            // nor WWAN all leave the result at NetworkUnavailable.
            ConnectionKind networkType = ConnectionKind.NetworkUnavailable;
            if (System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
            {
                var connectionProfile = NetworkInformation.GetInternetConnectionProfile();
                var networkConnectivityLevel = connectionProfile != null ? connectionProfile.GetNetworkConnectivityLevel() : NetworkConnectivityLevel.None;

                if (networkConnectivityLevel != NetworkConnectivityLevel.None
                    && networkConnectivityLevel != NetworkConnectivityLevel.LocalAccess)
                {
                    // Any level other than None means a profile was found, because a null profile
                    // maps to None above. The WWAN branch is therefore reached only with a
                    // non-null profile.
                    if (connectionProfile != null && connectionProfile.IsWlanConnectionProfile)
                    {
                        networkType = ConnectionKind.Wifi;
                    }
                    else if ((connectionProfile.IsWwanConnectionProfile))
                    {
                        networkType = ConnectionKind.Sim;
                    }
                }
            }
            return networkType;
        }

        /// <summary>
        /// This method is to check whether network is present or not
        /// </summary>
        /// <returns></returns>
        public static bool IsNetworkPresent()
        {
            // The result combines three checks in order. An interface must be available, the
            // internet profile must reach beyond local access, and when the upload-on-Wi-Fi
            // preference is on, the profile must be WLAN. Example: a cellular connection returns
            // false with that preference on and true with it off. If an exception occurs, it is
            // logged and the value reached so far is returned.
            bool isNetworkPresent = NetworkInterface.GetIsNetworkAvailable();
            try
            {
                if (isNetworkPresent)
                {
                    var connectionProfile = NetworkInformation.GetInternetConnectionProfile();
                    var networkConnectivityLevel = connectionProfile != null ? connectionProfile.GetNetworkConnectivityLevel() : NetworkConnectivityLevel.None;

                    if (networkConnectivityLevel != NetworkConnectivityLevel.None
                        && networkConnectivityLevel != NetworkConnectivityLevel.LocalAccess)
                    {
                        AppSettingsManager preferences = new AppSettingsManager();
                        if (preferences.GetUploadOnWifiStatus())
                        {
                            if (connectionProfile != null && connectionProfile.IsWlanConnectionProfile)
                            {
                                isNetworkPresent = true;
                            }
                            else
                            {
                                isNetworkPresent = false;
                            }
                        }
                        else
                        {
                            isNetworkPresent = true;
                        }
                    }
                    else
                    {
                        isNetworkPresent = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Detailed.GetHashCode(), " Exception on Commons.IsNetworkPresent() " + ex.Message);
            }
            return isNetworkPresent;
        }

        /// <summary>
        /// Save App Crash count
        /// </summary>
        /// <param name="_isEventSent"></param>
        /// <param name="_eventDataRequest"></param>
        public static void SetApplicationCrashCount(bool _isEventSent, EventDataRequestClass _eventDataRequest)
        {
            // Counts only events that were actually sent, are named CRASH_OCCURENCE_EVENT, and
            // whose data equals the APPLICATION crash kind ignoring case. Other crash kinds and
            // unsent events are ignored. A null request or null fields raise an exception that is
            // caught and logged, leaving the count unchanged.
            try
            {
                if (_isEventSent && _eventDataRequest.eventName.Equals("CRASH_OCCURENCE_EVENT") &&
                    (_eventDataRequest.eventData.ToLower().Equals(Convert.ToString(CrashDumpKind.APPLICATION).ToLower())))
                {
                    int applicationCrashCount = 0;
                    ApplicationDataContainer localSettings = ApplicationData.Current.LocalSettings;
                    // The count is stored as a string but read back through Convert.ToInt32, which
                    // treats a missing value as 0. No stored value gives "1", and a stored "3"
                    // gives "4".
                    applicationCrashCount = Convert.ToInt32(localSettings.Values[AppConstants.APPLICATION_CRASH_COUNT]) + 1;
                    localSettings.Values[AppConstants.APPLICATION_CRASH_COUNT] = Convert.ToString(applicationCrashCount);
                }
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Detailed.GetHashCode(), "Exception in SetApplicationCrashCount : " + ex.Message);
            }
        }

        /// <summary>
        /// Get Application Crash Count
        /// </summary>
        ///<returns></returns>
        public static string GetApplicationCrashCount()
        {
            // Returns the stored count text, or "0" when nothing is stored. An empty string comes
            // back only if reading the settings throws, so GetDeviceHealth may report an empty
            // crash count.
            String appCrashCount = string.Empty;
            try
            {
                ApplicationDataContainer localSettings = ApplicationData.Current.LocalSettings;
                if (!string.IsNullOrEmpty(Convert.ToString(localSettings.Values[AppConstants.APPLICATION_CRASH_COUNT])))
                {
                    appCrashCount = Convert.ToString(localSettings.Values[AppConstants.APPLICATION_CRASH_COUNT]);
                }
                else
                {
                    appCrashCount = Convert.ToString(0);
                }
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Detailed.GetHashCode(), "Exception in GetApplicationCrashCount : " + ex.Message);
            }
            return appCrashCount;
        }

        /// <summary>
        /// Method to show popup with OK button
        /// </summary>
        public static async void ShowValidIPPopup()
        {
            // Like the other dialog helpers here, this is async void. It returns to the caller as
            // soon as ShowAsync starts, callers cannot await it, and its errors reach only the
            // log.
            try
            {
                MessageDialog myDialogSuccess = new MessageDialog(AppConstants.GET_IP_BODY, AppConstants.GET_IP_TITLE);
                myDialogSuccess.Commands.Add(new UICommand(UiConstants.UI_OK));
                IUICommand selectedCommand = await myDialogSuccess.ShowAsync();
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Detailed.GetHashCode(), " Exception on Commons.ShowValidIP() " + ex.Message);
            }
        }

        /// <summary>
        /// Method to show popup to ask user whether user wants to enable wifi or not
        /// </summary>
        public static async void ShowWIFIPopup()
        {
            try
            {
                // Both buttons route to CommandHandlers on a fresh Commons instance, and the 0 and
                // 1 are their command ids. Only the Yes button leads anywhere, opening the Wi-Fi
                // settings page.
                MessageDialog myDialogSuccess = new MessageDialog(AppConstants.WIFI_OPTION, AppConstants.WIFI_TITLE);
                myDialogSuccess.Commands.Add(new UICommand(UiConstants.UI_YES, new UICommandInvokedHandler(new Commons().CommandHandlers), 0));
                myDialogSuccess.Commands.Add(new UICommand(UiConstants.UI_NO, new UICommandInvokedHandler(new Commons().CommandHandlers), 1));
                // Making index 0 the default lets pressing Enter choose Yes.
                myDialogSuccess.DefaultCommandIndex = 0;
                IUICommand selectedCommand = await myDialogSuccess.ShowAsync();
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Detailed.GetHashCode(), " Exception on Commons.GetWifiStatus() " + ex.Message);
            }
        }

        /// <summary>
        /// Method to show popup for to shutdown
        /// </summary>
        public static async void ShowShutDownPopUpForRegistry()
        {
            try
            {
                // This is informational only. The single OK button has no handler, so closing the
                // dialog triggers nothing further.
                MessageDialog myDialogSuccess = new MessageDialog(AppConstants.SHUTDOWN_DEVICE_INNER_TEXT, AppConstants.SHUTDOWN_DEVICE);
                myDialogSuccess.Commands.Add(new UICommand(UiConstants.UI_OK));
                IUICommand selectedCommand = await myDialogSuccess.ShowAsync();
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Detailed.GetHashCode(), " Exception on Commons.GetWifiStatus() " + ex.Message);
            }
        }

        /// <summary>
        /// This method converts miliseconds to HH:mm:ss format
        /// </summary>
        /// <param name="miliseconds"></param>
        /// <returns></returns>
        static internal string convertToHHMMSS(double miliseconds)
        {
            try
            {
                // The custom format "{00}" pads to at least two digits and keeps the braces as
                // literal text. Substring(1, 2) then takes the two characters after the opening
                // brace. Days are folded into hours, so hours can exceed 23. Example: 3723000 ms
                // is 1 h 2 m 3 s, giving "{01}", "{02}", "{03}" and then "01:02:03"; 93784000 ms,
                // which is 1 day 2 h 3 m 4 s, gives "26:03:04".
                String hoursAsHH, minutesAsmm, secondsAsss;
                TimeSpan t = TimeSpan.FromMilliseconds(miliseconds);

                hoursAsHH = ((t.Days * 24) + t.Hours).ToString("{00}");
                hoursAsHH = hoursAsHH.Substring(1, 2);

                minutesAsmm = t.Minutes.ToString("{00}");
                minutesAsmm = minutesAsmm.Substring(1, 2);

                secondsAsss = t.Seconds.ToString("{00}");
                secondsAsss = secondsAsss.Substring(1, 2);

                return hoursAsHH + ":" + minutesAsmm + ":" + secondsAsss;
            }
            catch (Exception ex)
            {
                // On failure this double overload returns "error", while the int overload below
                // returns an empty string. Callers that check for failure must compare against the
                // value their overload uses.
                Logs.WriteLine(PriorityEnum.Detailed.GetHashCode(), "Error in converting hours: " + ex.Message);
                return "error";
            }
        }

        /// <summary>
        /// Method to show popool for network
        /// </summary>
        public static async void ShowNetworkUnavailable()
        {
            try
            {
                // The body is empty and the message sits in the title. The OK button routes to
                // CommandHandlers, which acts only on a Yes label, so pressing it just closes the
                // dialog.
                MessageDialog myDialogSuccess = new MessageDialog(String.Empty, AppConstants.NO_NETWORK_CONNECTION_FOUND);
                myDialogSuccess.Commands.Add(new UICommand(UiConstants.UI_OK, new UICommandInvokedHandler(new Commons().CommandHandlers), 0));
                IUICommand selectedCommand = await myDialogSuccess.ShowAsync();
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Detailed.GetHashCode(), " Exception on Commons.GetWifiStatus() " + ex.Message);
            }
        }

        /// <summary>
        /// Enable Data Analytics options
        /// </summary>
        public static async void EnableDADialog()
        {
            try
            {
                MessageDialog myDialogSuccess = new MessageDialog(String.Empty, AppConstants.SYNC_TITLE);
                myDialogSuccess.Commands.Add(new UICommand(UiConstants.UI_OK));
                IUICommand selectedCommand = await myDialogSuccess.ShowAsync();
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Detailed.GetHashCode(), " Exception on Commons.GetSyncState() " + ex.Message);
            }
        }

        /// <summary>
        /// Runs when a wired dialog button is pressed. Two checks must both pass: the lower-cased
        /// label must be "yes", and the label must equal UiConstants.UI_YES exactly. EnableWIFI is
        /// started without await, so the settings launch continues on its own after this handler
        /// returns.
        /// </summary>
        private void CommandHandlers(IUICommand commandLabel)
        {
            string label = commandLabel.Label.ToLower();
            if (label == "yes")
            {
                int flag = 0;
                if (commandLabel.Label == UiConstants.UI_YES)
                {
                    flag = 1;
                    EnableWIFI(flag);
                }
            }
        }

        /// <summary>
        /// Method to enable wifi
        /// </summary>
        public async void EnableWIFI(int flag)
        {
            // Only flag 1 does anything, and CommandHandlers passes 1 only for the Yes button.
            // Launching this URI hands control to the system settings app.
            if (flag == 1)
            {
                // Open Wi-Fi Settings  
                await Launcher.LaunchUriAsync(new Uri("ms-settings-wifi:"));
            }
        }

        /// <summary>
        /// Method to pop up if the free memory is less to uninstall
        /// </summary>
        public static async void FreeSomeSpace()
        {
            try
            {
                MessageDialog myDialogSuccess = new MessageDialog(UiConstants.UI_FREE_SPACE_SUB_TITLE, UiConstants.UI_FREE_SPACE_TITLE);
                myDialogSuccess.Commands.Add(new UICommand(UiConstants.UI_OK));
                IUICommand selectedCommand = await myDialogSuccess.ShowAsync();
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Detailed.GetHashCode(), " Exception on Commons.FreeSomeSpace() " + ex.Message);
            }
        }

        /// <summary>
        /// The function returns epoch time
        /// </summary>
        /// <returns></returns>
        public static double getCurrentEpochTime()
        {
            // Counts milliseconds since the Unix epoch, rounded down. Local time is converted to
            // UTC before subtracting, so the result does not depend on the device's time zone.
            // Example: 1.5 seconds past the epoch gives 1500. CreateZipFolder uses this value to
            // stamp zip names.
            DateTime currentTime = DateTime.Now;
            DateTime startTime = new DateTime(1970, 01, 01, 0, 0, 0, 0);
            return Math.Floor((currentTime.ToUniversalTime() - startTime).TotalMilliseconds);
        }

        /// <summary>
        /// This method will return epoch second
        /// </summary>
        /// <returns></returns>
        public static double getCurrentEpochTotalSecond()
        {
            // Uses the same calculation as getCurrentEpochTime but counts whole seconds, rounded
            // down, so the two differ by a factor of 1000 apart from rounding.
            DateTime currentTime = DateTime.Now;
            DateTime startTime = new DateTime(1970, 01, 01, 0, 0, 0, 0);
            return Math.Floor((currentTime.ToUniversalTime() - startTime).TotalSeconds);
        }

        /// <summary>
        /// Convert to GB
        /// </summary>
        /// <param name="dataInBytes"></param>
        /// <returns></returns>
        public static string convertToGB(double dataInBytes)
        {
            // Divides by 1024^3 and formats to two decimals using the current culture's separator.
            // Example: 1610612736 bytes gives "1.50 GB" in a culture that uses a period.
            return (String.Format("{0:0.00}", (dataInBytes / Math.Pow(1024, 3)))) + " GB";
        }

        public static string getServerUrl()
        {
            // A stored URL is used only when it is present and non-empty; otherwise the built-in
            // default applies. ChangeDAServerURL writes this same key from a settings file.
            object storedUrl = ApplicationData.Current.LocalSettings.Values[AppConstants.DA_SERVER_URL];
            string serverUrl;
            if (storedUrl == null)
            {
                serverUrl = AppConstants.DA_SERVER_URL_DEFAULT;
            }
            else if (string.IsNullOrEmpty(storedUrl.ToString()))
            {
                serverUrl = AppConstants.DA_SERVER_URL_DEFAULT;
            }
            else
            {
                serverUrl = storedUrl.ToString();
            }
            return serverUrl;
        }

        /// <summary>
        /// Get current HealthDataRequest dto
        /// </summary>
        /// <returns></returns>
        public static IAsyncOperation<String> GetDeviceHealth()
        {
            // Runs on the thread pool and is exposed as an IAsyncOperation. Every field is text.
            // The crash and bug counts come from the settings helpers above, and battery life
            // comes from GetDeviceBatteryLife. The two free-space percentages are awaited one
            // after the other, and the reboot count is always null. GetBugCount may write 0 to
            // settings as a side effect. Any failure is logged and yields an empty string.
            return Task.Run(async () =>
            {
                String healthDataRequest = string.Empty;
                try
                {
                    DeviceDetails deviceDetails = new DeviceDetails();
                    DeviceHealthDto healthData = new DeviceHealthDto()
                    #region Health Data Dto
                    {
                        deviceRebootCount = null,
                        applicationCrashCount = Commons.GetApplicationCrashCount(),
                        bugReportedCount = Convert.ToString(Commons.GetBugCount()),
                        batteryLifeTime = GetDeviceBatteryLife(),
                        externalFreeMemoryPercentage = await deviceDetails.GetExternalFreeSpacePercentage(),
                        internalFreeMemoryPercentage = await deviceDetails.GetInternalFreeSpacePercentage()
                    }
                    #endregion
                    ;
                    DeviceHealth data = new DeviceHealth()
                    {
                        HealthData = healthData
                    };
                    healthDataRequest = JsonConvert.SerializeObject(data);
                    Logs.WriteLine(PriorityEnum.Verbose.GetHashCode(), "HealthData : " + healthDataRequest);
                }
                catch (Exception ex)
                {
                    Logs.WriteLine(PriorityEnum.Detailed.GetHashCode(), "Exception in GetDeviceHealth :: " + ex.Message);
                }
                return healthDataRequest;
            }).AsAsyncOperation();
        }

        /// <summary>
        /// Get device battery life time
        /// </summary>
        /// <returns></returns>
        private static String GetDeviceBatteryLife()
        {
            // Settings hold battery life as text, possibly with a decimal part. Empty text, "0" or
            // "0.0" is skipped and reported as "0". Other text goes through double and then
            // Convert.ToInt64, which rounds to the nearest whole number, so "12.7" gives "13".
            // Text that cannot be parsed is logged and also gives "0".
            long batteryLifeTime = 0;
            try
            {
                String batteryLifeTimeStatus = new AppSettingsManager().GetBatteryLifeTimeStatus();
                if (!string.IsNullOrEmpty(batteryLifeTimeStatus) &&
                    batteryLifeTimeStatus != "0.0" &&
                    batteryLifeTimeStatus != Convert.ToString(0))
                {
                    batteryLifeTime = Convert.ToInt64(Convert.ToDouble(batteryLifeTimeStatus));
                }
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Detailed.GetHashCode(),
                    "Exception in GetDeviceBatteryLife ex : " + ex);
            }
            return Convert.ToString(batteryLifeTime);
        }

        /// <summary>
        /// This method converts given miliseconds to HH:mm:ss format
        /// </summary>
        /// <param name="miliseconds"></param>
        /// <returns></returns>
        public static String convertToHHMMSS(int miliseconds)
        {
            // Uses the same brace-and-substring steps as the double overload, so 3723
            // ms-per-second examples apply unchanged. A failure here is logged at Verbose priority
            // and returns an empty string.
            try
            {
                String hoursAsHH, minutesAsmm, secondsAsss;
                TimeSpan t = TimeSpan.FromMilliseconds(miliseconds);
                hoursAsHH = ((t.Days * 24) + t.Hours).ToString("{00}");
                hoursAsHH = hoursAsHH.Substring(1, 2);
                minutesAsmm = t.Minutes.ToString("{00}");
                minutesAsmm = minutesAsmm.Substring(1, 2);
                secondsAsss = t.Seconds.ToString("{00}");
                secondsAsss = secondsAsss.Substring(1, 2);
                return hoursAsHH + ":" + minutesAsmm + ":" + secondsAsss;
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Verbose.GetHashCode(),
                    "InnerException in ConvertToHHMMSS : " + ex.InnerException +
                    "  Message :" + ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// This method cuts off the decimal part of the given value
        /// </summary>
        /// <param name="_value"></param>
        /// <returns></returns>
        public static string DecimalRoundOff(double _value)
        {
            // This truncates rather than rounds: the text up to the first period is kept, so 12.98
            // gives "12" and -3.7 gives "-3". Only a period is searched for. A value formatted by
            // a culture whose decimal separator is a comma comes back whole.
            string decimalValue = _value.ToString();
            var findIndex = decimalValue.IndexOf(".");
            if (findIndex >= 0)
            {
                decimalValue = decimalValue.Substring(0, findIndex);
            }
            return decimalValue;
        }

        /// <summary>
        /// This method will return the system time from Unix time
        /// </summary>
        /// <param name="unixTime"></param>
        /// <returns></returns>
        public static string FromEpochToDateTime(long unixTime)
        {
            // The input is milliseconds, not seconds. The result is local time as text in the
            // current culture's format, so 0 gives the epoch instant shown in the device's time
            // zone.
            return Convert.ToString(DateTimeOffset.FromUnixTimeMilliseconds(unixTime).LocalDateTime);
        }

        /// <summary>
        /// Alternative recommendation given by windows to consume the 
        /// Single background task on multiple entry points
        /// </summary>
        /// <param name="taskEntryPoint"></param>
        /// <param name="taskName"></param>
        /// <param name="trigger"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        private static async System.Threading.Tasks.Task<BackgroundTaskRegistration>
            TaskRegistration(string taskEntryPoint, string taskName, IBackgroundTrigger trigger, IBackgroundCondition condition)
        {
            // A task whose name is already registered is left as it is, and null is returned.
            // Callers therefore get null both for an existing task and, through
            // RegisterBackgroundTask, for a failed registration. Only the name is compared, so an
            // existing task keeps its old trigger and entry point even if those values change.
            foreach (var task in BackgroundTaskRegistration.AllTasks)
            {
                if (task.Value.Name == taskName)
                {
                    //returns the backgroundtask if it already
                    // contains the task
                    return null;
                }
            }

            var taskInstance = await RegisterBackgroundTask(taskEntryPoint, taskName, trigger, condition);
            return taskInstance;
        }

        /// <summary>
        /// Task Registration
        /// </summary>
        /// <param name="taskEntryPoint"></param>
        /// <param name="name"></param>
        /// <param name="trigger"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        private static async Task<BackgroundTaskRegistration> RegisterBackgroundTask(String taskEntryPoint, String name, IBackgroundTrigger trigger, IBackgroundCondition condition)
        {
            BackgroundTaskRegistration task = null;
            try
            {
                // Access is requested before building, but the task is registered whatever status
                // comes back; the status only decides which toast appears. These toasts use Low
                // priority, so they show only when the user's notification setting is on.
                BackgroundAccessStatus backgroundAccessStatus = await BackgroundExecutionManager.RequestAccessAsync();
                BackgroundTaskBuilder taskBuilder = new BackgroundTaskBuilder();

                taskBuilder.Name = name;
                taskBuilder.TaskEntryPoint = taskEntryPoint;
                taskBuilder.SetTrigger(trigger);

                if (condition != null)
                {
                    taskBuilder.AddCondition(condition);
                    // If the condition changes while the background task is executing then it will be canceled.
                    taskBuilder.CancelOnConditionLoss = true;
                }

                task = taskBuilder.Register();
                switch (backgroundAccessStatus)
                {
                    case BackgroundAccessStatus.Unspecified:
                    case BackgroundAccessStatus.Denied:
                        Commons.ShowToastNotification(NotificationPriority.Low, String.Format("Not able to run {0} in background. ", name));
                        break;
                    default:
                        Commons.ShowToastNotification(NotificationPriority.Low, String.Format("Background task {0} registered", name));
                        break;
                }
            }
            catch (Exception ex)
            {
                // On failure the returned registration stays null. The exception text goes to a
                // Low priority toast rather than to the log.
                Commons.ShowToastNotification(NotificationPriority.Low, "Exception" + ex.Message);
            }
            return task;
        }

        /// <summary>
        /// Register all task
        /// </summary>
        public static async void RegisterAllTask()
        {
            // Registers eight tasks one after another, and each is skipped if its name already
            // exists. TimeTrigger takes minutes, and false makes it repeat: every 15, 60 and 30
            // minutes, and 30 * 48 = 1440 minutes for the daily task. The method is async void, so
            // callers cannot await completion, and only NullReferenceException is caught here.
            try
            {
                //1. DABackgroundTask
                //Call Function as below:
                await TaskRegistration(BGTimeTriggeredTaskEntryPoint,
                    BGTimeTriggeredTaskName, new TimeTrigger(15, false), null);

                //2. UserAwayTask
                //Call Function as below:
                await TaskRegistration(BGUserAwayTriggeredTaskEntryPoint,
                    BGUserAwayTriggeredTaskName,
                    new SystemTrigger(SystemTriggerType.UserAway, false), null);

                //3. UserPresentTask
                // Call Function as below:
                await TaskRegistration(BGUserPresentTriggeredTaskEntryPoint,
                    BGUserPresentTriggeredTaskName,
                    new SystemTrigger(SystemTriggerType.UserPresent, false), null);

                //4. PowerStateChangeStatus
                // Call Function as below:
                await TaskRegistration(BGPowerStateTriggeredTaskEntryPoint,
                    BGPowerStateTriggeredTaskName,
                    new SystemTrigger(SystemTriggerType.PowerStateChange, false), null);

                //5. Background60MinsTask
                // Call Function as below:
                await TaskRegistration(Background60MinsTaskEntryPoint,
                    Background60MinsTaskName, new TimeTrigger(60, false), null);

                //6.Background30MinsTask
                // Call Function as below:
                await TaskRegistration(Background30MinsTaskEntryPoint,
                    Background30MinsTaskName, new TimeTrigger(30, false), null);

                //7. Background24HrsTask
                // Call Function as below:
                await TaskRegistration(Background24HrsTaskEntryPoint,
                    Background24HrsTaskkName, new TimeTrigger((30 * 48), false), null);

                //8. Push Notification
                await TaskRegistration(PushNotificationTaskEntryPoint,
                    PushNotificationTaskName, new PushNotificationTrigger(), null);
            }
            catch (NullReferenceException ex)
            {
                Logs.WriteLine(PriorityEnum.Detailed.GetHashCode(), " Exception on DrateTec.View.MainPage Registering All Task " + ex.Message);
            }
        }

        /// <summary>
        /// Zip folder location
        /// </summary>
        /// <param name="_etwLogFolder"></param>
        /// <param name="isTimeStampReq"></param>
        /// <returns></returns>
        public static IAsyncOperation<string> CreateZipFolder(StorageFolder _etwLogFolder, bool isTimeStampReq)
        {
            // Writes the zip next to the folder, using the folder path plus ".zip". When a
            // timestamp is requested, the name is the folder path plus "_" and the current epoch
            // milliseconds, then ".zip". Zipping runs on the thread pool. The path of the written
            // zip is returned, and failures are logged.
            return Task.Run(async () =>
            {
                string zipFilePath = string.Empty;
                try
                {
                    try
                    {
                        if (isTimeStampReq)
                        {
                            zipFilePath = _etwLogFolder.Path + "_" + getCurrentEpochTime() + ".zip";
                            System.IO.Compression.ZipFile.CreateFromDirectory(_etwLogFolder.Path, zipFilePath);
                        }
                        else
                        {
                            System.IO.Compression.ZipFile.CreateFromDirectory(_etwLogFolder.Path, _etwLogFolder.Path + ".zip");
                            zipFilePath = _etwLogFolder.Path + ".zip";
                        }
                    }
                    catch (Exception ex)
                    {
                        // ZipFile will not overwrite an existing file. An "already exists" message
                        // therefore triggers deleting the zip without a timestamp and creating it
                        // again. This recovery path always uses the name without a timestamp.
                        // Errors with any other message are only logged.
                        if (ex.Message.ToLower().Contains("already exists"))
                        {
                            //Remove the existing zip
                            await (await StorageFile.GetFileFromPathAsync(_etwLogFolder.Path + ".zip")).DeleteAsync();

                            //then recreate zip
                            System.IO.Compression.ZipFile.CreateFromDirectory(_etwLogFolder.Path, _etwLogFolder.Path + ".zip");
                            zipFilePath = _etwLogFolder.Path + ".zip";
                        }
                        else
                        {
                            Logs.WriteLine(PriorityEnum.Detailed.GetHashCode(), "Exception in CreateZipFolder ex: " + ex.Message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logs.WriteLine(PriorityEnum.Detailed.GetHashCode(), "Exception in Common.CreateZipFolder() ex: " + ex.Message);
                }
                return zipFilePath;
            }).AsAsyncOperation();
        }

        /// <summary>
        /// This method will convert milisecond to Day hour minute second format.
        /// </summary>
        /// <param name="_millisecond"></param>
        /// <returns></returns>
        public static string GetTimeFromMillisecond(double _millisecond)
        {
            // Days are not folded into hours here. Minutes and seconds are padded to two digits,
            // while days and hours are not. Example: 90061000 ms is 1 day 1 h 1 m 1 s and gives
            // "1d 1h 01m 01s".
            TimeSpan time = TimeSpan.FromMilliseconds(_millisecond);
            return string.Format("{0:0}d {1:0}h {2:00}m {3:00}s", time.Days, time.Hours, time.Minutes, time.Seconds);
        }

        /// <summary>
        /// Method to get the random rating
        /// </summary>
        /// <param name="_lstBuildRating"></param>
        /// <returns></returns>
        internal static IList<BuildRatingModel.Rating> GetRandomRating(Object _lstBuildRating)
        {
            // Returns at most two ratings. The first entry is always included. When the list has
            // at least two entries, it also includes one from index 1 upward that moves forward by
            // one on each call and wraps back to 1 after the last. The position is saved in
            // settings between calls. Example with four ratings: a stored 0 shows index 1, and
            // later calls show 2, 3, then 1 again. A null list gives an empty list.
            int ratingIndex = 0;//Default
            IList<BuildRatingModel.Rating> _randomBuildRating = new List<BuildRatingModel.Rating>();
            IList<BuildRatingModel.Rating> lstBuildRating = (IList<BuildRatingModel.Rating>)_lstBuildRating;

            //logic is to maintain last 2 ratings, keep showing the last index rating , if index = 0 then go for 0 and 1 index.
            if (lstBuildRating != null && lstBuildRating.Count > 0)
            {
                _randomBuildRating.Add(lstBuildRating[0]);
                if (lstBuildRating.Count > 1)
                {
                    // A missing or empty key is initialised to 0, so the first call with two or
                    // more ratings shows index 1.
                    if (!String.IsNullOrEmpty(Convert.ToString(ApplicationData.Current.LocalSettings.Values[AppConstants.RATING_INDEX_KEY])))
                    {
                        ratingIndex = Convert.ToInt32(ApplicationData.Current.LocalSettings.Values[AppConstants.RATING_INDEX_KEY]);
                    }
                    else
                    {
                        ApplicationData.Current.LocalSettings.Values[AppConstants.RATING_INDEX_KEY] = ratingIndex;
                    }
                    //If already shown last index (or one past the list, which has shrunk) then go from start.
                    if (ratingIndex < (lstBuildRating.Count - 1))
                    {
                        ++ratingIndex;
                    }
                    else
                    {
                        ratingIndex = 1;
                    }
                    _randomBuildRating.Add(lstBuildRating[ratingIndex]);
                    ApplicationData.Current.LocalSettings.Values[AppConstants.RATING_INDEX_KEY] = ratingIndex;
                }
            }
            return _randomBuildRating;
        }

        /// <summary>
        /// This method to get last network data upload
        /// </summary>
        /// <param name="_lastUpdateTime"></param>
        /// <returns></returns>
        public static double LastNetowrkDataUpdate(string _lastUpdateTime)
        {
            // Returns the hours elapsed from the given time to local now. The time is parsed with
            // the current culture, and text that does not parse is logged and gives 0. A future
            // time gives a negative value. A null string converts to DateTime.MinValue, which
            // produces a very large number of hours.
            double totalDurationInHour = 0;
            try
            {
                DateTime startTime = Convert.ToDateTime(_lastUpdateTime);
                TimeSpan duration = DateTime.Now.Subtract(startTime);
                totalDurationInHour = duration.TotalHours;
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Detailed.GetHashCode(), "Exception in Common.LastNetowrkDataUpdate() ex: " + ex.Message);
            }
            return totalDurationInHour;
        }

        /// <summary>
        /// Validates an IP address
        /// </summary>
        /// <param name="ipAddress">IP address to validate</param>
        /// <returns>True is the IP address is valid</returns>
        public static bool IsValidIpAddress(string ipAddress)
        {
            // Accepts anything IPAddress.TryParse accepts, so IPv6 literals pass as well as dotted
            // IPv4. Null or empty input is rejected before parsing.
            IPAddress hostIP = null;
            return (!string.IsNullOrEmpty(ipAddress) && IPAddress.TryParse(ipAddress, out hostIP));
        }

        /// <summary>
        /// Check HTTP connection on local host
        /// </summary>
        /// <returns></returns>
        public static IAsyncOperation<HttpResponseMessage> GetDevicePortalStatus()
        {
            // Probes the local device portal address held in AppConstants. Mapping the result to a
            // status code is done by GetHostHttpResponseMessage.
            return Task.Run(async () =>
            {
                return await GetHostHttpResponseMessage(AppConstants.LOCAL_HOST_URI);
            }).AsAsyncOperation();
        }

        /// <summary>
        /// Check HTTP connection
        /// </summary>
        /// <param name="_hostIP"></param>
        /// <returns></returns>
        public static IAsyncOperation<HttpResponseMessage> GetDevicePortalStatusWithIP(string _hostIP)
        {
            return Task.Run(async () =>
            {
                return await GetHostHttpResponseMessage("https://" + _hostIP);
            }).AsAsyncOperation();
        }

        /// <summary>
        /// Get http response message by checking device portal call
        /// </summary>
        /// <param name="_hostIP"></param>
        /// <returns></returns>
        private static IAsyncOperation<Windows.Web.Http.HttpResponseMessage> GetHostHttpResponseMessage(string _hostIP)
        {
            // Turns the probe into a status that callers can check. A null response, or a request
            // that ended on an authenticate.htm address, becomes Forbidden. A connection failure
            // becomes NotFound, and a redirect needing user confirmation becomes Unauthorized.
            // Errors are recognised by their message text, so any other exception, or other
            // wording, returns null. Any other real response is returned as received.
            return Task.Run(async () =>
            {
                HttpResponseMessage response = null;
                try
                {
                    using (HttpBaseProtocolFilter certFilter = new HttpBaseProtocolFilter())
                    {
                        #region IgnorableServerCertificateErrors
                        // Add a list of expected Certificate errors to ignore due to Trial Certificates
                        certFilter.IgnorableServerCertificateErrors.Add(Windows.Security.Cryptography.Certificates.ChainValidationResult.Expired);
                        certFilter.IgnorableServerCertificateErrors.Add(Windows.Security.Cryptography.Certificates.ChainValidationResult.Untrusted);
                        certFilter.IgnorableServerCertificateErrors.Add(Windows.Security.Cryptography.Certificates.ChainValidationResult.InvalidName);
                        #endregion

                        // MostRecent asks the server whether newer content exists instead of
                        // relying only on a cached copy, so repeated probes reflect the server's
                        // current state.
                        certFilter.CacheControl.ReadBehavior = Windows.Web.Http.Filters.HttpCacheReadBehavior.MostRecent;
                        HttpClient httpClient = new HttpClient(certFilter);

                        var uri = new System.Uri(_hostIP, UriKind.RelativeOrAbsolute);

                        response = await httpClient.GetAsync(uri).AsTask();
                        if (response == null || response.RequestMessage.RequestUri.OriginalString.ToLower().Contains("authenticate.htm"))
                        {
                            response = new HttpResponseMessage();
                            response.StatusCode = Windows.Web.Http.HttpStatusCode.Forbidden;
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (Convert.ToString(ex.Message).Contains("A connection with the server could not be established"))
                    {
                        response = new HttpResponseMessage();
                        response.StatusCode = Windows.Web.Http.HttpStatusCode.NotFound;
                    }
                    else if (Convert.ToString(ex.Message).Contains("The HTTP redirect request must be confirmed by the user"))
                    {
                        response = new HttpResponseMessage();
                        response.StatusCode = Windows.Web.Http.HttpStatusCode.Unauthorized;
                    }
                }
                return response;
            }).AsAsyncOperation();
        }

        //convert the dateTimeOffset to epoch time
        public static long ConvertDateTimeOffsetToEpoch(DateTimeOffset _fileDateTimeOffset)
        {
            // Returns whole seconds since the Unix epoch in UTC. Convert.ToInt64 rounds fractional
            // seconds to the nearest value. If the conversion fails, it logs and returns 0.
            long epochTimeFromDateTimeOffset = 0;
            try
            {
                epochTimeFromDateTimeOffset = Convert.ToInt64(_fileDateTimeOffset.UtcDateTime.Subtract(new DateTime(1970, 1, 1)).TotalSeconds);
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Detailed.GetHashCode(), "Exception in Common.ConvertDateTimeOffsetToEpoch(_fileDateTimeOffset : " + _fileDateTimeOffset + ") ex : " + ex);
            }
            return epochTimeFromDateTimeOffset;
        }

        /// <summary>
        /// Application service version.
        /// </summary>
        /// <returns></returns>
        public static BuildVersionInfo GetServiceVersion()
        {
            // The native service client fills the four version parts through ref arguments
            // starting from 0. If the call throws, the object is returned as newly constructed,
            // and the error is logged.
            BuildVersionInfo serviceVersionObj = new BuildVersionInfo();
            try
            {
                uint iMajor = 0, iMinor = 0, iBuild = 0, iRevision = 0;
                OEMServiceClient serviceClientRT = new OEMServiceClient();
                serviceClientRT.GetDaApiVersions(ref iMajor, ref iMinor, ref iBuild, ref iRevision);
                serviceVersionObj.MajorVersion = Convert.ToInt32(iMajor);
                serviceVersionObj.MinorVersion = Convert.ToInt32(iMinor);
                serviceVersionObj.BuildNumber = Convert.ToInt32(iBuild);
                serviceVersionObj.Revision = Convert.ToInt32(iRevision);
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Detailed.GetHashCode(), "Exception in Common.GetServiceVersion() ex : " + ex);
            }
            return serviceVersionObj;
        }

        /// <summary>
        /// To manage privacy setting UI behavior regarding enable/disable switches and NoNetwork UI.
        /// </summary>
        /// <param name="isPrivacySettingApplied"></param>
        public static void ApplyPrivacySetting(bool isPrivacySettingApplied)
        {
            //By default switches "isOn is true" then set "isOn = false" via these privacy method call.
            AppSettingsManager _preferences = new AppSettingsManager();
            // Every switch is set to the opposite of the flag. Passing true turns off location,
            // SIM, configured email, Bluetooth MAC and Wi-Fi MAC reporting, and passing false
            // turns them all back on.
            _preferences.SetLocationStatus(!isPrivacySettingApplied);
            _preferences.SetSIMStatus(!isPrivacySettingApplied);
            _preferences.SetConfiguredEmailStatus(!isPrivacySettingApplied);
            _preferences.SetBluetoothMACAddress(!isPrivacySettingApplied);
            _preferences.SetWiFiMACAddress(!isPrivacySettingApplied);
        }

        public static IAsyncOperation<bool> ChangeDAServerURL()
        {
            // Settings are fetched on the calling thread and captured by the thread-pool lambda.
            // The result is true once the file has been read and parsed, even if it contains no
            // matching key. It is false if the file is missing or is not valid JSON.
            ApplicationDataContainer _localSetting = ApplicationData.Current.LocalSettings;
            return Task.Run(async () => //Multi-thread code must run within thread pool.
            {
                bool flag = false;
                try
                {
                    // Reads DA_settings.txt from the pictures library and looks for a key equal to
                    // the DA_SERVER_URL constant, ignoring case and surrounding spaces. That key
                    // is the same one getServerUrl reads.
                    StorageFile _fileWithNewUrl = await Logger.DAKnownFolderUtil.DAKnownFolders.PicturesLibrary.GetFileAsync("DA_settings.txt");
                    string jsonFileData = System.IO.File.ReadAllText(_fileWithNewUrl.Path);
                    if (!string.IsNullOrEmpty(jsonFileData))
                    {
                        JObject deviceFileStructure = JObject.Parse(jsonFileData.Trim());
                        foreach (var keyValuePair in deviceFileStructure)
                        {
                            if (keyValuePair.Key.ToLower().Trim().Equals(AppConstants.DA_SERVER_URL.ToLower().Trim()))
                            {
                                string localUrl = Convert.ToString(_localSetting.Values[AppConstants.DA_SERVER_URL]);
                                // An empty stored URL is simply filled in. A different URL
                                // replaces it and also clears the registration status. A URL that
                                // is equal apart from case and surrounding spaces changes nothing.
                                if (string.IsNullOrEmpty(localUrl))
                                {
                                    _localSetting.Values[AppConstants.DA_SERVER_URL] = Convert.ToString(keyValuePair.Value);
                                }
                                else if (!localUrl.ToLower().Trim().Equals(Convert.ToString(keyValuePair.Value).ToLower().Trim()))
                                {
                                    _localSetting.Values[AppConstants.DA_SERVER_URL] = Convert.ToString(keyValuePair.Value);
                                    new AppSettingsManager().SetRegistrationStatus(false);
                                }
                            }
                        }
                    }
                    flag = true;
                }
                catch (Exception ex)
                {
                    Logs.WriteLine(PriorityEnum.Detailed.GetHashCode(), "Exception in AlterDAServerURL() " + ex.Message + "\n");
                }
                return flag;
            }).AsAsyncOperation();
        }
    }
}
