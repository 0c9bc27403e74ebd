/*
 * Builds the text for the app's live tile from local settings and the database. UpdateAppTile
 * reads the tile rows and keeps the checked ones. It asks GetLiveTileContent for each row's text
 * and passes every non-empty result to the LiveTileUpdater instance, then sets the logo. If no row
 * is checked, it clears the tile data. GetLiveTileContent picks one formatter per tile kind. Most
 * kinds pair a value line with the "Last Sync" line. Storage pairs internal and external free
 * space instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using FenneTor.Database;
using FenneTor.Enum;
using FenneTor.Util;
using Windows.ApplicationModel.Background;
using Windows.Storage;

namespace FenneTor
{
    public sealed class TileUpdater : ITileUpdateClass
    {
        public Windows.Foundation.IAsyncAction UpdateAppTile()
        {
            return Task.Run(async () =>
            {
                try
                {
                    // A single LiveTileUpdater object gets every tile string from this pass, and
                    // then the logo call.
                    LiveTileUpdater obj = LiveTileUpdater.Instance();
                    // If the database returns null, nothing on the tile changes, and it is not
                    // cleared either.
                    List<LiveTileTable> liveTileContent = await new DatabaseController().GetLiveTileContent();
                    if (liveTileContent != null)
                    {
                        liveTileContent = liveTileContent.Where(item => item.LiveTileChecked).ToList();
                        if (liveTileContent != null && liveTileContent.Count > 0)
                        {
                            foreach (var liveTile in liveTileContent)
                            {
                                // Each row's text is awaited in turn, so the tile data is handed
                                // over in the order of the list.
                                string result = await GetLiveTileContent(liveTile.LiveTileID);
                                if (!string.IsNullOrEmpty(result))
                                {
                                    obj.GetUpdateTileData(result);
                                }
                            }
                            // The logo is set once, after all the text updates for this pass.
                            obj.GetUpdateTileLogo();
                        }
                        else
                        {
                            // No checked rows means the tile data is cleared rather than left
                            // stale.
                            obj.ClearUpdateTileData();
                        }
                    }
                    obj = null;
                }
                catch (Exception ex)
                {
                    // Any exception, including ones from the awaited formatters, ends the pass and
                    // is only logged.
                    Logger.Logs.WriteLine(Logger.PriorityEnum.Error.GetHashCode(), "Exception in TileUpdate.UpdateAppTile() ex : " + ex);
                }
            }).AsAsyncAction();

        }
        public Windows.Foundation.IAsyncOperation<string> GetLiveTileContent(int _liveTileID)
        {
            return Task.Run<string>(async () =>
            {
                string Result = string.Empty;
                // The round trip through ToString and Enum.Parse returns the same value. For an
                // undefined number such as 99, it gives "99" and parses back to 99, which matches
                // no case, so the result is empty.
                LiveTileEnum iD = (LiveTileEnum)_liveTileID;
                string id = iD.ToString();
                iD = (LiveTileEnum)System.Enum.Parse(typeof(LiveTileEnum), id);
                switch (iD)
                {
                    case LiveTileEnum.STORAGE:
                        Result += GetAvailableInternalStorage();
                        Result += "\n";
                        Result += GetAvailableExternalStorage();
                        break;
                    case LiveTileEnum.BUG:
                        Result += GetBugsReportedCount();
                        Result += "\n";
                        Result += GetLastSyncTime();
                        break;
                    case LiveTileEnum.BUILDRATING:
                        Result += await GetAverageBuildRating();
                        Result += "\n";
                        Result += GetLastSyncTime();
                        break;
                    case LiveTileEnum.APPCRASH:
                        Result += GetAppCrashCount();
                        Result += "\n";
                        Result += GetLastSyncTime();
                        break;
                    case LiveTileEnum.DEVICECRASH:
                        Result += GetDeviceCrashCount();
                        Result += "\n";
                        Result += GetLastSyncTime();
                        break;
                    case LiveTileEnum.BATTERYLIFE:
                        Result += GetBatteryLife();
                        Result += "\n";
                        Result += GetLastSyncTime();
                        break;
                }
                // Trim removes the joining newline when one half is empty. For example, storage
                // with neither setting gives "\n" and then "", which UpdateAppTile skips.
                return Result.Trim();
            }).AsAsyncOperation();
        }
        private string GetAvailableInternalStorage()
        {
            StringBuilder storage = new StringBuilder();
            // Convert.ToString turns a missing setting into an empty string, so the whole line is
            // left out.
            if (!string.IsNullOrEmpty(Convert.ToString(ApplicationData.Current.LocalSettings.Values["InternalFreeSpace"])))
            {
                storage.Append("Available Internal Storage: ");
                // The stored value must be numeric, because Convert.ToInt64 throws otherwise, and
                // that exception reaches UpdateAppTile's catch.
                storage.Append(Convert.ToString(SharedWindowsRuntimeComponent.Utilities.SizeSuffix(Convert.ToInt64(ApplicationData.Current.LocalSettings.Values["InternalFreeSpace"]))));
            }
            return Convert.ToString(storage);
        }

        private string GetAvailableExternalStorage()
        {
            string strSDCard = string.Empty;

            if (!string.IsNullOrEmpty(Convert.ToString(ApplicationData.Current.LocalSettings.Values["ExternalFreeSpace"])))
            {
                strSDCard += "Available External Storage: ";

                // A stored marker text replaces the size. Removing "Available" leaves " External
                // Storage: ", and TrimStart gives "External Storage: Not Available".
                if (Convert.ToString(ApplicationData.Current.LocalSettings.Values["ExternalFreeSpace"]).Contains("No SD card Found"))
                {
                    strSDCard = strSDCard.Replace("Available", "").TrimStart();
                    strSDCard += "Not Available";
                }
                else
                {
                    // Unlike the internal value, this is appended as stored, with no size
                    // formatting.
                    strSDCard += Convert.ToString(ApplicationData.Current.LocalSettings.Values["ExternalFreeSpace"]);
                }
            }

            return strSDCard;
        }

        private string GetBugsReportedCount()
        {
            return string.Empty + "Bugs Reported : " + Commons.GetBugCount();
        }

        private Windows.Foundation.IAsyncOperation<string> GetAverageBuildRating()
        {
            return Task.Run<string>(async () =>
            {
                string result = string.Empty;
                // The ratings come back from BackgroundTaskController and are cast to a list of
                // rating entries.
                var buildRatings = (List<DB.BuildRatingModel.Rating>)await BackgroundTaskController.GetBuildRatingsData();
                if (buildRatings != null && buildRatings.Count > 0)
                {
                    foreach (var item in buildRatings)
                    {
                        // Capitalises the first letter of the feature name, so "camera" with
                        // average 4 becomes "Camera Rating: 4/" followed by the scale constant. An
                        // empty feature name makes First() throw. Each entry ends its line.
                        result += (char.ToUpper(item.featureName.First()) + String.Join("", item.featureName.Skip(1)) + " Rating: " + item.avgBuildRating + "/" + AppConstants.BUILD_RATING_OUT_OFF) + "\n";
                    }
                }
                else
                {
                    // This fallback is used when the list is null or empty.
                    result += "Build Rating: Not Available.";
                }
                // This drops the newline after the last rating entry.
                return result.Trim();
            }).AsAsyncOperation();
        }
        private string GetLastSyncTime()
        {
            string result = string.Empty;
            // A missing or empty sync time gives an empty string, which GetLiveTileContent's Trim
            // then absorbs.
            if (!string.IsNullOrEmpty(Convert.ToString(ApplicationData.Current.LocalSettings.Values["LastSyncTime"])))
            {
                result += "Last Sync: ";
                result += Convert.ToString(ApplicationData.Current.LocalSettings.Values["LastSyncTime"]);
            }
            return result;
        }
        private string GetDeviceCrashCount()
        {
            StringBuilder deviceCrashCount = new StringBuilder();
            deviceCrashCount.Append("Device Crash Count: ");
            deviceCrashCount.Append("0");
            return Convert.ToString(deviceCrashCount);
        }
        private string GetAppCrashCount()
        {
            StringBuilder appCrashCount = new StringBuilder();
            appCrashCount.Append("App Crash Count: ");
            appCrashCount.Append(Commons.GetApplicationCrashCount());
            return Convert.ToString(appCrashCount);
        }
        private string GetBatteryLife()
        {
            StringBuilder batteryLifeData = new StringBuilder();
            batteryLifeData.Append("Battery Life : ");
            AppSettingsManager batteryLifetimeStatus = new AppSettingsManager();
            string batteryLifetimeData = batteryLifetimeStatus.GetBatteryLifeTimeStatus();
            // Null, empty, "0.0" and "0" all count as not yet calculated.
            if (!(String.IsNullOrEmpty(batteryLifetimeData) || batteryLifetimeData == "0.0" || batteryLifetimeData == "0"))
            {
                // The stored string is parsed as a double of milliseconds before it is formatted.
                batteryLifeData.Append(Commons.GetTimeFromMillisecond(Convert.ToDouble(batteryLifetimeData)));
            }
            else
            {
                batteryLifeData.Append("Not Calculated");
            }
            return Convert.ToString(batteryLifeData).Trim();
        }
    }
}
