/*
 * Uploads device and app network usage to the server at most once per interval, tracked by a
 * timestamp kept in local settings. GetAppNetworkInformation uploads at once when no timestamp is
 * stored. Otherwise it uploads only when Commons.LastNetowrkDataUpdate reports at least
 * AppConstants.HRS_24 since that time. The timestamp is rewritten only after the awaited upload
 * finishes, so an upload that throws leaves the old value in place.
 */
using System;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage;
using SharedWindowsRuntimeComponent;
using FenneTor.Dto.EventStructure;
using FenneTor.Util;

namespace FenneTor {

    /// <summary>
    /// Class to publish App and Device network usage data.
    /// </summary>
    internal sealed class NetworkUsageManager : INetworkUsageManagerClass {

        /// <summary>
        /// Function to get App and Device NW Data in Async mode.
        /// </summary>
        private static IAsyncAction UploadNetworkDataToServer() {
            return Task.Run(async() => {
                // Device usage is fetched and recorded before app usage, and each step waits for
                // the previous one.
                string deviceJson = await new AppNetworkUsageManager().GetDeviceNetworkJsonData(AppConstants.NETWORK_USAGE_DURATION);
                DeviceNetworksageEvent deviceNetworksageEvent = new DeviceNetworksageEvent(deviceJson);
                await deviceNetworksageEvent.RecordEvent();
                string appJson = await new AppNetworkUsageManager().GetAppNetworkJsonData(AppConstants.NETWORK_USAGE_DURATION);
                AppNetworksageEvent appNetworksageEvent = new AppNetworksageEvent(appJson);
                await appNetworksageEvent.RecordEvent();
            }).AsAsyncAction();
        }
        internal static IAsyncAction GetAppNetworkInformation() {
            return Task.Run(async() => {
                var appNtwUploadTime = ApplicationData.Current.LocalSettings.Values[AppConstants.NETWORK_UPLOAD_UPDATED_TIME];
                // Convert.ToString turns a missing (null) setting into an empty string, so a first
                // run takes the else branch.
                if (!String.IsNullOrEmpty(Convert.ToString(appNtwUploadTime))) {
                    if (Commons.LastNetowrkDataUpdate(Convert.ToString(appNtwUploadTime)) >= AppConstants.HRS_24) {
                        Commons.ShowToastNotification(BuildQuality.Low, "Sending App & Device N/w Usage on every " + AppConstants.HRS_24 + " hr(s)");
                        await UploadNetworkDataToServer();
                        // Stored as the current local time in the current culture's format, which
                        // LastNetowrkDataUpdate then reads back.
                        ApplicationData.Current.LocalSettings.Values[AppConstants.NETWORK_UPLOAD_UPDATED_TIME] = Convert.ToString(DateTime.Now);
                    }
                } else {
                    Commons.ShowToastNotification(BuildQuality.Low, "Sending App & Device N/w Usage First Time");
                    await UploadNetworkDataToServer();
                    ApplicationData.Current.LocalSettings.Values[AppConstants.NETWORK_UPLOAD_UPDATED_TIME] = Convert.ToString(DateTime.Now);
                }
            }).AsAsyncAction();
        }
    }
}
