/*
 * Reads JSON event files from a public OEM folder, records each entry as a GeneralEvent and
 * deletes the file. A date in local settings marks the newest file already processed, so only
 * files modified after it are read, and the date is raised after each file parses and records. The
 * work runs on a thread-pool task exposed as an IAsyncOperation<bool>. The result is true when the
 * folder was found and walked, whether or not any file was new. A parse or record failure is
 * logged and the loop moves to the next file. Any other failure ends the pass and gives false.
 */
using Common;
using FenneTor.Dto.Event;
using FenneTor.Dto.EventStructure;
using Logger;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage;
using Windows.Storage.Search;

namespace FenneTor.Util
{
    sealed class DriverDataReader
    {
        
        /// <summary>
        /// Captured once, when the class is first used, and shared by every pass to carry the
        /// processed date between runs.
        /// </summary>
        private static ApplicationDataContainer _localSettings = ApplicationData.Current.LocalSettings;

        // It monitors only 3rd Party Driver event whose extensions type is JSON.


        public static IAsyncOperation<bool> ReadThirdPartyDriverData()
        {
            return Task.Run(async () =>
            {                
                bool isFileExisted = false;
                try
                {
                    
                    StorageFolder directory = await StorageFolderUtil2.GetStorageFolderFromPath(AppConstants.OEM_PUBLIC_DIRECTORY_PATH);

                    if (directory != null)
                    {

                        IReadOnlyList<StorageFile> fileList = await directory.GetFilesAsync();
                        // The date of the files processed before this pass, whatever order the
                        // files of this pass come in.
                        long lastProcessedDate = Convert.ToInt64(_localSettings.Values[AppConstants.DRIVER_FILE_MODIFIED_DATE]);

                        // Because Convert.ToInt64 turns a missing setting into 0, every JSON file
                        // passes the date check on a first run.
                        foreach (var item in fileList)
                        {

                            // ToLower makes the check case-insensitive, so files ending in .JSON
                            // or .Json are also read.
                            if (item.FileType.ToLower().Equals(".json"))
                            {
                                DateTimeOffset fileModifiedDate = (await item.GetBasicPropertiesAsync()).DateModified;
                                long convertedFileDate = Commons.ConvertDateTimeOffsetToEpoch(fileModifiedDate);

                                // Only files modified after the last processed date are read
                                if (convertedFileDate > lastProcessedDate)
                                {
                                    string isString = await FileIO.ReadTextAsync(item);

                                    // Text whose trimmed end is not ']' gets one appended, so an
                                    // array left unclosed still parses: '[{...},{...}' becomes
                                    // '[{...},{...}]'.
                                    if (!isString.Trim().EndsWith("]"))
                                    {
                                        isString = isString.Insert(isString.Length, "]");
                                    }
                                    
                                    try
                                    {
                                        // A parse failure, or a null list reaching the foreach,
                                        // jumps to the catch below. The date is then not raised
                                        // and the file is kept, so a later pass retries it only
                                        // while its date is above the stored one.
                                        var thirdPartyEvents = JsonConvert.DeserializeObject<List<DriverEventStructureClass>>(isString);
                                        
                                        foreach (var thirdPartyEvent in thirdPartyEvents)
                                        {
                                            GeneralEvent genDataEvent = new GeneralEvent(thirdPartyEvent.EventName, thirdPartyEvent.EventData, thirdPartyEvent.Timestamp, thirdPartyEvent.PackageName, null, null, null, thirdPartyEvent.Message, thirdPartyEvent.AppVersion);
                                            // Events are recorded one at a time. If one throws,
                                            // the earlier ones stay recorded while the file is
                                            // kept, so a later pass can record them again.
                                            await genDataEvent.RecordEvent();
                                        }

                                        // The newest date processed is saved before the delete. If
                                        // the delete fails, the file stays but is skipped on later
                                        // runs.
                                        _localSettings.Values[AppConstants.DRIVER_FILE_MODIFIED_DATE] = Math.Max(convertedFileDate, Convert.ToInt64(_localSettings.Values[AppConstants.DRIVER_FILE_MODIFIED_DATE]));
                                        // The Math.Max above stops the setting from moving back
                                        // when files come out of date order. With a stored 100 and
                                        // files dated 200 then 150, both are read and the setting
                                        // ends at 200.
                                        await item.DeleteAsync();
                                    }
                                    catch(Exception ex)
                                    {
                                        Logs.WriteLine(PriorityEnum.Error.GetHashCode(), "Exception in Parsing 3rd Party Driver Json : "+ex);
                                    }
                                }
                            }
                        }
                        // Set only after the loop completes, so an exception while reading
                        // properties or text of any file leaves it false.
                        isFileExisted = true;
                    }
                }
                catch (Exception ex)
                {
                    Logs.WriteLine(PriorityEnum.Error.GetHashCode(), "Exception in FileSystemWatcher.ReadOemDirectoryFiles() ex : " + ex);
                }
                return isFileExisted;
            }).AsAsyncOperation();
        }
    }
}
