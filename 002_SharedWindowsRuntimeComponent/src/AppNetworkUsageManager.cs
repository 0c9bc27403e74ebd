/*
 * Reads Windows network usage statistics for the running package and for the whole device over a
 * caller-given duration that ends now, and also reports the current connectivity level and the
 * app's memory use. The async methods run on the thread pool through Task.Run and are exposed to
 * WinRT callers as IAsyncOperation. App usage comes from attributed usage entries on WLAN and WWAN
 * profiles that match the package family name, summed per connection type. Device usage gives one
 * record per profile. The JSON methods create a fresh manager, await those queries, and serialize
 * the result with Json.NET; failures are logged instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Logger;
using Windows.Networking.Connectivity;

#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace SharedWindowsRuntimeComponent
{
    /// <summary>
    /// Agile marshaling and ThreadingModel.Both let WinRT consumers call an instance from any
    /// apartment without a proxy.
    /// </summary>
    [global::Windows.Foundation.Metadata.MarshalingBehavior(global::Windows.Foundation.Metadata.MarshalingType.Agile)]
    [global::Windows.Foundation.Metadata.Threading(global::Windows.Foundation.Metadata.ThreadingModel.Both)]
    [global::Windows.Foundation.Metadata.Version(16777216u)]
    [global::Windows.Foundation.Metadata.Activatable(16777216u)]
    public sealed class AppNetworkUsageManager : global::SharedWindowsRuntimeComponent.IAppNetworkUsageManagerClass
    {
        public global::Windows.Foundation.IAsyncOperation<global::System.Collections.Generic.IList<global::SharedWindowsRuntimeComponent.AppNetworkUsageModel>> GetCurrentAppNetworkUage(string _duration)
        {
            // Task.Run unwraps the Task returned by the async lambda. AsAsyncOperation then turns
            // it into the IAsyncOperation that the WinRT interface requires.
            return global::System.WindowsRuntimeSystemExtensions.AsAsyncOperation(global::System.Threading.Tasks.Task.Run<global::System.Collections.Generic.IList<global::SharedWindowsRuntimeComponent.AppNetworkUsageModel>>(async () =>
            {
                List<AppNetworkUsageModel> appData = null;
                try
                {
                    // The list is created inside the try, so an exception later in the loop still
                    // returns the records gathered so far, ungrouped and unsummed.
                    appData = new List<AppNetworkUsageModel>();
                    // The window is this call's own, so concurrent calls on one instance keep
                    // theirs.
                    var timeDiff = UtilitiesImpl.ConvertStringToTimeSpan(_duration);
                    // The queried window runs from now minus the duration up to now. If the
                    // duration converts to one hour and the call is made at 10:00, the window is
                    // 9:00 to 10:00.
                    var currentTime = DateTime.Now;
                    IReadOnlyList<ConnectionProfile> connectionProfiles = NetworkInformation.GetConnectionProfiles();
                    foreach (ConnectionProfile profile in connectionProfiles)
                    {             
                        // Bluetooth-named profiles are skipped before the WLAN/WWAN checks.
                        // Profiles that are neither WLAN nor WWAN are skipped as well, because no
                        // branch below handles them.
                        if (profile.ProfileName.Contains("Bluetooth Network Connection"))
                        {
                            continue;
                        }
                        if (profile.IsWlanConnectionProfile)
                        {
                            // default(NetworkUsageStates) leaves both Roaming and Shared at
                            // TriStates.DoNotCare, so usage is counted whatever the roaming or
                            // sharing state.
                            IReadOnlyList<AttributedNetworkUsage> attributedNetworkUsage = await profile.GetAttributedNetworkUsageAsync(currentTime.Subtract(timeDiff), currentTime, default(NetworkUsageStates));
                            foreach (var nw in attributedNetworkUsage)
                            {
                                // Only entries whose attribution id contains the current package's
                                // family name count, so entries for other apps are dropped.
                                if (nw.AttributionId.Contains(Windows.ApplicationModel.Package.Current.Id.FamilyName))
                                {
                                    AppNetworkUsageModel logAppData = new AppNetworkUsageModel();
                                    logAppData.AppName = nw.AttributionName;


                                    logAppData.connectionType = Convert.ToString(NetworkKind.wifi);
                                    // BytesReceived and BytesSent are ulong. The cast to long
                                    // keeps the model's signed fields.
                                    logAppData.receivedBytes = (long)nw.BytesReceived;
                                    logAppData.sentBytes = (long)nw.BytesSent;
                                    appData.Add(logAppData);
                                }
                            }
                        }
                        else if (profile.IsWwanConnectionProfile)
                        {
                            IReadOnlyList<AttributedNetworkUsage> attributedNetworkUsage = await profile.GetAttributedNetworkUsageAsync(currentTime.Subtract(timeDiff), currentTime, default(NetworkUsageStates));
                            foreach (var nw in attributedNetworkUsage)
                            {
                                if (nw.AttributionId.Contains(Windows.ApplicationModel.Package.Current.Id.FamilyName))
                                {
                                    AppNetworkUsageModel logAppData = new AppNetworkUsageModel();
                                    logAppData.AppName = nw.AttributionName;
                                    // WWAN traffic is labelled with the sim kind. This keeps it in
                                    // a separate group from wifi when the records are summed per
                                    // connection type below.
                                    logAppData.connectionType = Convert.ToString(NetworkKind.sim);
                                    logAppData.receivedBytes = (long)nw.BytesReceived;
                                    logAppData.sentBytes = (long)nw.BytesSent;
                                    appData.Add(logAppData);
                                }
                            }
                        }
                    }
                    // Grouping adds up the records per connection type. For example, two wifi
                    // records of 100 and 50 received bytes yield a single wifi record of 150.
                    if(appData != null && appData.Count>0)
                    {
                        IEnumerable<IGrouping<string, AppNetworkUsageModel>> resultGroup = appData.GroupBy(item => item.connectionType);
                        // Each summed record takes the AppName of the first record in its group.
                        appData = resultGroup.Select(group => new AppNetworkUsageModel { AppName = group.First().AppName, connectionType = group.Key,
                            receivedBytes = group.Sum(item => item.receivedBytes), sentBytes = group.Sum(item => item.sentBytes) }).ToList();
                    }
                   
                }
                catch (Exception e)
                {
                    // The exception is logged and swallowed, so callers get the partial or empty
                    // list rather than a faulted operation.
                    Logs.WriteLine(Logger.PriorityEnum.Fatal.GetHashCode(), "Exception in AppNetworkUsageManager.GetCurrentAppNetworkUage(): " + e.Message);
                }
                return appData;
            }));
        }

        public string GetConncetionProfiles()
        {
            string connectionData = string.Empty;
            try
            {
                // GetInternetConnectionProfile returns null when no profile has an internet
                // connection, and GetConnectionProfile turns that null into the No Internet Access
                // text.
                ConnectionProfile connectionProfile = NetworkInformation.GetInternetConnectionProfile();
                connectionData = GetConnectionProfile(connectionProfile);
            }

            catch (Exception e)
            {
                Logs.WriteLine(Logger.PriorityEnum.Fatal.GetHashCode(), "Couldn't get Profile information. Exception" + e);
            }

            // An exception leaves the result as an empty string, which sets it apart from every
            // text GetConnectionProfile produces.
            return connectionData;
        }

        /// <summary>
        /// Builds a single line of connectivity text for the given profile. For example, a profile
        /// at InternetAccess yields "Connectivity Level: Internet Access" followed by a newline.
        /// </summary>
        public string GetConnectionProfile(ConnectionProfile connectionProfile)
        {
            StringBuilder profileData = new StringBuilder();
            if (connectionProfile != null)
            {
                NetworkConnectivityLevel connectivity =
                    connectionProfile.GetNetworkConnectivityLevel();

                // A connectivity value outside these four cases appends nothing, so the result is
                // just the newline.
                switch (connectivity)
                {
                    case NetworkConnectivityLevel.None:
                        profileData.Append("Connectivity Level: None");
                        break;
                    case NetworkConnectivityLevel.LocalAccess:
                        profileData.Append("Connectivity Level: Local Access");
                        break;
                    case NetworkConnectivityLevel.ConstrainedInternetAccess:
                        profileData.Append(
                            "Connectivity Level: Constrained Internet Access");
                        break;
                    case NetworkConnectivityLevel.InternetAccess:
                        profileData.Append(
                            "Connectivity Level: Internet Access");
                        break;
                }
            }
            else
            {
                profileData.Append(
                    "Connectivity Level: No Internet Access");
            }

            // The newline is appended on every path, including the null branch.
            profileData.AppendLine();

            return profileData.ToString();
        }

        public global::Windows.Foundation.IAsyncOperation<global::System.Collections.Generic.IList<global::SharedWindowsRuntimeComponent.DeviceNetworkUsageModel>> GetDeviceNetworkUsageData(string _duration)
        {
            return global::System.WindowsRuntimeSystemExtensions.AsAsyncOperation(global::System.Threading.Tasks.Task.Run(async () =>
            {
                // The list is created before the try, so the operation never returns null, even
                // when the query throws.
                IList<DeviceNetworkUsageModel> deviceNetworkData = new List<DeviceNetworkUsageModel>();
                try
                {
                    // The window is the duration up to now, this call's own.
                    var timeDiff = UtilitiesImpl.ConvertStringToTimeSpan(_duration);
                    var currentTime = DateTime.Now;
                    IReadOnlyList<ConnectionProfile> connectionProfiles = NetworkInformation.GetConnectionProfiles();
                    // When the profile list is null, no records are added and the operation
                    // completes with an empty list.
                    if (connectionProfiles == null)
                    {
                        localDataUsage = "Not connected to Internet\n";
                    }
                    else
                    {
                        DeviceNetworkUsageModel deviceNetwork = null;
                        foreach (ConnectionProfile profile in connectionProfiles)
                        {

                            // A new model per profile keeps each added record independent, even
                            // though the variable is shared across iterations.
                            deviceNetwork = new DeviceNetworkUsageModel();
                            // DataUsageGranularity.Total asks for the window's usage as a whole,
                            // and default(NetworkUsageStates) applies no roaming or shared filter.
                            IReadOnlyList<NetworkUsage> networkUsage = await profile.GetNetworkUsageAsync(currentTime.Subtract(timeDiff), currentTime, DataUsageGranularity.Total, default(NetworkUsageStates));
                            if (profile.IsWwanConnectionProfile)
                            {
                                // For WWAN profiles the provider is the access point name. For all
                                // other profiles it is the profile name.
                                deviceNetwork.provider = profile.WwanConnectionProfileDetails.AccessPointName;
                                deviceNetwork.connectionType = Convert.ToString(NetworkKind.sim);
                            }
                            else
                            {
                                deviceNetwork.provider = profile.ProfileName;
                                // Every non-WWAN profile without the Bluetooth name is labelled
                                // wifi, including any wired profile.
                                if (profile.ProfileName.Contains("Bluetooth Network Connection"))
                                {
                                    deviceNetwork.connectionType = Convert.ToString(NetworkKind.bluetooth);
                                }
                                else
                                {
                                    deviceNetwork.connectionType = Convert.ToString(NetworkKind.wifi);
                                }
                            }
                            // Each entry overwrites the byte counts rather than adding to them, so
                            // the last entry's values remain. With entries of 100 and 30 sent
                            // bytes, sentBytes ends at 30.
                            foreach (NetworkUsage nw in networkUsage)
                            {
                                // Convert.ToInt64 throws OverflowException for a ulong above
                                // long.MaxValue. That exception lands in the catch below and ends
                                // the loop early.
                                deviceNetwork.sentBytes = Convert.ToInt64(nw.BytesSent);
                                deviceNetwork.receivedBytes = Convert.ToInt64(nw.BytesReceived);
                            }
                            deviceNetworkData.Add(deviceNetwork);
                        }
                        deviceNetwork = null;
                    }

                }
                catch (Exception e)
                {
                    Logs.WriteLine(Logger.PriorityEnum.Fatal.GetHashCode(), "Exception in AppNetworkUsageManager.GetDeviceNetworkUsageData(): " + e.Message);
                }
                return deviceNetworkData;
            }));
        }

        public global::Windows.Foundation.IAsyncOperation<string> GetAppNetworkJsonData(string _duration)
        {
            // The captured local starts empty, so the operation returns an empty string when the
            // query or serialization throws.
            global::System.String _jsonNetworkUsageData = string.Empty;

            return global::System.WindowsRuntimeSystemExtensions.AsAsyncOperation(global::System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    // A separate manager instance runs the query. This instance's fields are
                    // therefore never touched.
                    IList<AppNetworkUsageModel> appNetworkData = await new SharedWindowsRuntimeComponent.AppNetworkUsageManager().GetCurrentAppNetworkUage(_duration);
                    // The list is serialized as a JSON array of the model objects.
                    _jsonNetworkUsageData = Newtonsoft.Json.JsonConvert.SerializeObject(appNetworkData);
                }
                catch (Exception e)
                {
                    Logs.WriteLine(Logger.PriorityEnum.Fatal.GetHashCode(), "Exception in AppNetworkUsageManager.GetAppNetworkJsonData(): " + e.Message);
                }
                return _jsonNetworkUsageData;
            }));
        }

        public global::Windows.Foundation.IAsyncOperation<string> GetDeviceNetworkJsonData(string _duration)
        {
            global::System.String _jsonNetworkUsageData = string.Empty;

            return global::System.WindowsRuntimeSystemExtensions.AsAsyncOperation(global::System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    // The device window ends now.
                    IList<DeviceNetworkUsageModel> deviceNetworkData = await new SharedWindowsRuntimeComponent.AppNetworkUsageManager().GetDeviceNetworkUsageData(_duration);
                    if(deviceNetworkData != null && deviceNetworkData.Count > 0)
                    {
                        // Only the first record for each provider is kept; later records with the
                        // same provider are dropped, not added. For example, two profiles both
                        // named "Home" yield one record carrying the first one's byte counts.
                        deviceNetworkData = deviceNetworkData.GroupBy(usage => usage.provider).Select(group => group.First()).ToList();
                    }                   
                    _jsonNetworkUsageData = Newtonsoft.Json.JsonConvert.SerializeObject(deviceNetworkData);
                }
                catch (Exception e)
                {
                    // The log text differs from the method's name, so log searches for this method
                    // need this exact message.
                    Logs.WriteLine(Logger.PriorityEnum.Fatal.GetHashCode(), " Exception in RecordSharedData DEVICE_NETWORK_USAGE: " + e.Message);
                }
                return _jsonNetworkUsageData;
            }));
        }

        /// <summary>
        /// The usage queries above keep their window in locals of their own, not in these fields.
        /// </summary>
        private DateTime currentTime = DateTime.Now;
        private TimeSpan timeDiff;
        private string localDataUsage = string.Empty;
    }
}
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace SharedWindowsRuntimeComponent
{
    [global::Windows.Foundation.Metadata.MarshalingBehavior(global::Windows.Foundation.Metadata.MarshalingType.Agile)]
    [global::Windows.Foundation.Metadata.Threading(global::Windows.Foundation.Metadata.ThreadingModel.Both)]
    [global::Windows.Foundation.Metadata.Version(16777216u)]
    [global::Windows.Foundation.Metadata.Activatable(16777216u)]
    public sealed class AppRAMUsageManager : global::SharedWindowsRuntimeComponent.IAppRAMUsageManagerClass
    {
        /// <summary>
        /// The raw byte count from GetRamMemoryEventData is handed to UtilitiesImpl.SizeSuffix for
        /// formatting.
        /// </summary>
        public string GetMemoryUsage()
        {
            return UtilitiesImpl.SizeSuffix(GetRamMemoryEventData());
        }

        public long GetRamMemoryEventData()
        {
            // AppMemoryUsage is a ulong, which this casts to long to match the method's return
            // type.
            return (long)global::Windows.System.MemoryManager.AppMemoryUsage;
        }
    }
}
