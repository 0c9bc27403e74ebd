/*
 * Runs the agent's periodic background work as static steps that poke calls in a fixed order with
 * pauses between them: job processing, event recording, screen-on time normalisation, build-rating
 * notifications and the sentiment queue. Each step logs and swallows exceptions from its main
 * work, so a failing step does not stop the steps after it. Screen-on time is kept in local
 * settings as a two-element double array: the first screen-on epoch time, then the accumulated on
 * time. NormaliseScreenOntime caps that array, and ComponentUsageEvent reads and resets it. The
 * public steps return IAsyncAction through AsyncInfo.Run so Windows Runtime callers can await
 * them.
 */
using Communication;
using DB.Database_Operation_Layer;
using DB.DAL.Events;
using IXVEVO.DeviceAgent.Win10.UserInterface.Data_Operation_Layer;
using FenneTor.Device_Operation_Layer;
using FenneTor.Error_Handling;
using FenneTor.Util;
using Logger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SharedStorageUtility;
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage;
using Windows.Web.Http;

using System.IO.Compression;
using SharedInfoSerializationHelper;
using Windows.Networking.PushNotifications;
using Windows.Security.ExchangeActiveSyncProvisioning;
using FenneTor.Dto.Device;
using FenneTor.Dataoperationlayer;
using Windows.Data.Xml.Dom;
using FenneTor.Controller;
using pdrAdapto4xJSONConverter;
using SharedWindowsRuntimeComponent;
using ETWComponentRT;
using FenneTor.Utility;
using FenneTor.WindowsNotification;
using IXVEVO.DeviceAgent.Win10.UserInterface.Controller;
using Windows.UI.Notifications;
using UWPRateWindows;
using FenneTor.Dto.EventStructure;
using static FenneTor.Dto.EventStructure.CPUUsageEventDto;
using static FenneTor.Dto.EventStructure.BuildRateEventDto;
using static FenneTor.Dto.EventStructure.ExceptionEventDto;
using Windows.Storage.Search;
using Windows.UI.Xaml.Media.Imaging;
using Windows.Graphics.Imaging;
using Windows.Graphics.Printing3D;
using Windows.UI.Core;
using Windows.System;
using Windows.UI.Xaml.Controls;
using static FenneTor.Data_Operation_Layer.AppDataManager;
using FenneTor.Dto.EventStructure.PushNotification;

namespace FenneTor
{
    public sealed partial class BGTaskController
    {
        /// <summary>
        /// A full run contains 480 seconds of fixed waits (60+60+60+60+180+60). The cancellation
        /// token is never read, so cancelling the returned action does not shorten those waits. The
        /// last 60 s wait follows the final step.
        /// </summary>
        public static IAsyncAction poke()
        {
            return AsyncInfo.Run(async (token) =>
            {
                await ProcessJobs();

                await Task.Delay(60000);

                await RecordEvents();

                await Task.Delay(60000);

                // This step is synchronous, so it runs directly between the waits without an
                // await.
                NormaliseScreenOntime();
                await Task.Delay(60000);

                await GetBuildRatings();
                await Task.Delay(60000);

                // Together with the wait above, this gives a four-minute pause before the
                // sentiment queue is drained.
                await Task.Delay(180000);

                await QueueForSentiment();
                await Task.Delay(60000);
            });
        }


        /// <summary>
        /// Checks the stored screen-on pair against the last boot time and the current clock. When
        /// the accumulated on time exceeds the seconds elapsed since the first screen-on, it caps
        /// the total to that span and writes the pair back. Example: first on at 1000, now 4600 and
        /// total 5000 gives a stored total of 3600.
        /// </summary>
        public static void NormaliseScreenOntime()
        {
            try
            {
                Logs.WriteLine(PriorityEnum.High.GetHashCode(), "Normalise screen ontime");
                double[] SCREEN_ON_OFF_EVENT_DATA = null;

                var screenOnEventData = ApplicationData.Current.LocalSettings.Values[AppConstants.SCREEN_ON_OFF_EVENT];
                // With no stored pair, null is written under the key and nothing else is checked.
                if (screenOnEventData == null)
                {
                    ApplicationData.Current.LocalSettings.Values[AppConstants.SCREEN_ON_OFF_EVENT] = SCREEN_ON_OFF_EVENT_DATA;
                    return;
                }

                else
                {

                    // A stored value that is not a double[], or that has fewer than two elements,
                    // throws here and is only logged by the catch below.
                    SCREEN_ON_OFF_EVENT_DATA = (double[])screenOnEventData;
                    double timeFirstScreenOn = SCREEN_ON_OFF_EVENT_DATA[0];
                    double totalScreenOnTime = SCREEN_ON_OFF_EVENT_DATA[1];
                    LastBootDetails bootObj = DataBaseHelper.GetLastBootDetails();
                    // A boot time of 0 turns off the boot check that follows. A null boot record
                    // throws and is logged by the catch.
                    double boottime = Convert.ToDouble(bootObj.LastBootTime);
                    // Reached when first-on lies before the last boot; both values are then
                    // zeroed.
                    if ((boottime != 0) && (timeFirstScreenOn < boottime))
                    {
                        Logs.WriteLine(PriorityEnum.High.GetHashCode(), "!! ERROR Invalid boot time for last reported timestamps!!");
                        Logs.WriteLine(PriorityEnum.High.GetHashCode(), "!! ERROR First Screen ON:" + timeFirstScreenOn + "happened before last captured boot time:" + bootObj.LastBootTime);

                        SCREEN_ON_OFF_EVENT_DATA[0] = 0;
                        SCREEN_ON_OFF_EVENT_DATA[1] = 0;
                        ApplicationData.Current.LocalSettings.Values[AppConstants.SCREEN_ON_OFF_EVENT] = SCREEN_ON_OFF_EVENT_DATA;

                        return;
                    }

                    // A first screen-on in the future, or more than 86760 seconds (24.1 h) ago, is
                    // only logged, and the stored pair is left as it is.
                    double timeNow = Commons.getCurrentEpochTime();
                    if ((timeNow < timeFirstScreenOn) || ((timeNow - timeFirstScreenOn) > 24.1 * 60 * 60)) // giving 6 minutes extra to allow for task run delay / timeclock changes / rollover
                    {
                        Logs.WriteLine(PriorityEnum.High.GetHashCode(), "!! ERROR Invalid current time!!");
                        Logs.WriteLine(PriorityEnum.High.GetHashCode(), "!! ERROR First Screen ON:" + timeFirstScreenOn + "happened before or more than 24h ago");

                        return;
                    }

                    // Both times are truncated to int before subtracting, e.g. now 4600.9 and
                    // first 1000.2 give 3600, and the total is capped at that span.
                    if (totalScreenOnTime > (int)timeNow - (int)timeFirstScreenOn)
                    {
                        Logs.WriteLine(PriorityEnum.High.GetHashCode(), "!! ERROR TOTAL SCREEN ON TIME TOO HIGH!!");
                        Logs.WriteLine(PriorityEnum.High.GetHashCode(), "TotalScreenTime  " + totalScreenOnTime + "  FirstScreenONTime  " + timeFirstScreenOn);
                        totalScreenOnTime = (int)timeNow - (int)timeFirstScreenOn;
                        Logs.WriteLine(PriorityEnum.High.GetHashCode(), "NORMALISED TotalScreenTime  " + totalScreenOnTime + "  FirstScreenONTime  " + timeFirstScreenOn);

                        // Index 0 is written back unchanged; only the capped total differs from
                        // what was stored.
                        SCREEN_ON_OFF_EVENT_DATA[0] = timeFirstScreenOn;
                        SCREEN_ON_OFF_EVENT_DATA[1] = totalScreenOnTime;
                        ApplicationData.Current.LocalSettings.Values[AppConstants.SCREEN_ON_OFF_EVENT] = SCREEN_ON_OFF_EVENT_DATA;
                    }
                }
            }
            catch (Exception e)
            {
                Logs.WriteLine(PriorityEnum.High.GetHashCode(), "Exception in NormaliseScreenOntime ex: " + e);
            }
        }


        /// <summary>
        /// Stops ETW tracing, then creates six event kinds through one EventController in sequence.
        /// An exception in any of them skips the ones after it but still reaches the finally block.
        /// That block resets the live reporting flag and may open a push channel to send a
        /// notification.
        /// </summary>
        public static IAsyncAction RecordEvents()
        {
            return AsyncInfo.Run(async (token) =>
            {
                try
                {
                    
                    Logs.WriteLine(PriorityEnum.High.GetHashCode(), "RecordEvents Call Started");
                    ETW.StopETW();
                                    
                    EventController _eventCreatorOperationLayer = new EventController();
            
                    _eventCreatorOperationLayer.CreateCPUUsageEvent();

                    _eventCreatorOperationLayer.CreateDeviceIdEvent();

                    _eventCreatorOperationLayer.CreateScreenOnEvent();

                    _eventCreatorOperationLayer.CreateRAMUsageEvent();
           
                    _eventCreatorOperationLayer.CreateDeviceNetworkUsageEvent();

                    _eventCreatorOperationLayer.CreateBuildRateEvent();

                    Logs.WriteLine(PriorityEnum.High.GetHashCode(), "RecordEvents Call Finished");

                }
                catch (Exception e)
                {
                    FenneTor.Error_Handling.DA_Exception.Log(e, "RecordEvents");
                }
                finally
                {
                    // This runs even when event creation threw, so the live reporting flag is
                    // reset to false and the notification check still happens.
                    SPSettingStorageUtility.StorageValueChange(SharedStorageUtility.SPStrings.IsLiveReportingDisabled, false);
                    var localDBJob = await DBDataController.GetJobDetailForNotification();

                    // The device list is fetched in three cases: there is no job record, the job's
                    // Notification_key holds anything other than null, the text "null" or the
                    // empty string, or Is_Notified_Device is false. A job with key "null" and
                    // Is_Notified_Device set to true falls to the else branch.
                    if (localDBJob == null || (localDBJob!=null && !(localDBJob.Notification_key == null || localDBJob.Notification_key ==  "null" || localDBJob.Notification_key == "")) || (localDBJob != null && !localDBJob.Is_Notified_Device))
                    {
                        var devices = await DBDataController.GetForNotification();
                        if (devices != null)
                        {
                            Logs.WriteLine(PriorityEnum.High.GetHashCode(), "Send Forgrounb Notification --->");
                            var pushNotificationController = new PushNotificationController();
                            await pushNotificationController.OpenChannel(false);
                            // With no job record, a null job is passed on together with the
                            // devices.
                            PushNotificationController.PushNotificationProcess(localDBJob, devices);
                        }
                        else
                        {
                            Logs.WriteLine(PriorityEnum.High.GetHashCode(), "Device Data is null, no Forgrounb Notification --->");
                        }
                    }
                    else
                    {
                        Logs.WriteLine(PriorityEnum.High.GetHashCode(), "Notification Action null, no Forgrounb Notification --->");
                        
                    }
                }
            });
        }

        /// <summary>
        /// Puts the package name and version into an EventData and wraps it in an anonymous object
        /// whose single property is named eventData. GZIPCompression.GZip compresses that object,
        /// and the bytes are handed to CreateGzipEvent as a CAB_INFO_GATHER_EVENT.
        /// </summary>
        private static async Task SendAppxEvent(string appxPackage, string appxVersionId)
        {
            Logs.WriteLine(PriorityEnum.High.GetHashCode(), "Send Appx EVent");
            EventData eventData = new EventData();
            eventData.packageName = appxPackage;
            eventData.versionName = appxVersionId;

            var myObject = new
            {
                eventData
            };
            var gZipData = GZIPCompression.GZip(myObject);
            
            await new EventController().CreateGzipEvent(DABT_StringResources.CAB_INFO_GATHER_EVENT, gZipData);

        }

        /// <summary>
        /// Loads the job-scheduling object and sends one appx event per non-null package entry, in
        /// array order. A null object, a null package array or an empty one only logs a line.
        /// </summary>
        public static IAsyncAction ProcessJobs()
        {
            return AsyncInfo.Run(async (token) =>
            {
                try
                {
                    APP_LIFECYCLE_EVENT DBObj;
                    DBObj = ConfigurationSettings.GetObjeJobSchedulingEvent(DABT_StringResources.NAME_JSON_JOB_SCHEDULING_OBJECT);
                    
                    if (DBObj == null)
                    {
                        Logs.WriteLine(PriorityEnum.High.GetHashCode(), "BGTC: No JobSchelduling JSON file parsed");
                        return;
                    }

                    if (DBObj.appx_package != null)
                    {
                        // Without braces, the first else pairs with this Length check and the
                        // second with the null check above.
                        if (DBObj.appx_package.Length != 0)
                            foreach (var packageObj in DBObj.appx_package)
                            {
                                if (packageObj != null)
                                {
                                    Logs.WriteLine(PriorityEnum.High.GetHashCode(), "Package:" + packageObj.packageName + " Version:" + packageObj.versionName);
                                    // Each send is awaited before the next. A throw stops the
                                    // remaining packages and goes to the catch.
                                    await SendAppxEvent(packageObj.packageName, packageObj.versionName);
                                }
                            }
                        else
                            Logs.WriteLine(PriorityEnum.High.GetHashCode(), "Appx package file received with no items");
                    }
                    else
                        Logs.WriteLine(PriorityEnum.High.GetHashCode(), "No Appx package file received");
                }
                catch (Exception e)
                {
                    DA_Exception.Log(e, "ProcessJobs");
                }
            });
        }


        /// <summary>
        /// Counts the stored CAB upload events and calls LogUplaod("CAB") that many times, then
        /// does the same for INI, with a new CommunicationManager per call. Each count is taken
        /// once before its loop. Example: 3 CAB rows and 0 INI rows give three CAB uploads and no
        /// INI upload.
        /// </summary>
        public static IAsyncAction PokeLogEvents()
        {
            return AsyncInfo.Run(async (token) =>
            {
                try
                {
                    string eventName = AppConstants.LOG_UPLOAD_CAB_UPLOAD;
                    int NoOfRecords = DataBaseHelper.GetCountOfEventsFromTable(eventName);
                    for (int i = 0; i < NoOfRecords; i++)
                    {
                        await new CommunicationManager().LogUplaod("CAB");
                    }
                    eventName = AppConstants.LOG_UPLOAD_INI_UPLOAD;
                    NoOfRecords = DataBaseHelper.GetCountOfEventsFromTable(eventName);
                    for (int i = 0; i < NoOfRecords; i++)
                    {
                        await new CommunicationManager().LogUplaod("INI");
                    }
                }
                catch (Exception e)
                {
                    DA_Exception.Log(e, "PokeLogEvents");
                }
            });
        }

        /// <summary>
        /// Counts RATE_BUILD_EVENT rows once, then repeats that many times: read one stored event,
        /// create a sentiment event from its tag, message and log URL, and delete the row. A null
        /// read skips that iteration without deleting anything. An exception ends the loop, and
        /// rows already processed stay deleted.
        /// </summary>
        private static async Task QueueForSentiment()
        {
            try
            {
                int NoOfRecords = DBDataController.GetCountOfEventsFromTable(DABT_StringResources.RATE_BUILD_EVENT);

                for (int i = 0; i < NoOfRecords; i++)
                {
                    EventWin userEvent = DataBaseHelper.GetSingleEventFromTable(DABT_StringResources.RATE_BUILD_EVENT);
                    if (userEvent == null)
                        continue;
                    // The row is deleted only after the sentiment event is created, so a row whose
                    // create throws stays stored.
                    await new EventController().CreateBuildRateSentimentEvent(userEvent.Event_data_tag, userEvent.Message, userEvent.Log_url);

                    DataBaseHelper.DeleteEventFromTable(userEvent);
                }
            }
            catch (Exception e)
            {
                DA_Exception.Log(e, "QueueForSentiment");
            }
        }

        /// <summary>
        /// Fetches build ratings from AppDataManager and passes their result array to
        /// PCControlRateBuild as Ratings, with no Results. A null fetch does nothing, and errors
        /// are logged by message only.
        /// </summary>
        public static IAsyncAction GetBuildRatings()
        {
            return AsyncInfo.Run(async (token) =>
            {
                try
                {
                    var appDataManager = new AppDataManager();
                    var BuildcollectSentiments = await appDataManager.BuildRatingsToUpload();

                    if (BuildcollectSentiments != null )
                    {
                        Logs.WriteLine(PriorityEnum.High.GetHashCode(), "GetBuildRatings");
                        // Inside this branch the fetch is non-null, so result is its result array.
                        // That array may itself be null, in which case no ratings toast is built.
                        var result = BuildcollectSentiments != null ? BuildcollectSentiments.result : null;
                        await PCControlRateBuild(result, null );
                    }

                }
                catch (Exception e)
                {
                    Logs.WriteLine(PriorityEnum.High.GetHashCode(), "GetBuildRatings Notification " + e.Message);

                }
            });
        }

        /// <summary>
        /// Adds its own catch so a failure in RateEvents is logged by message here rather than in
        /// GetBuildRatings.
        /// </summary>
        private static async Task PCControlRateBuild(Dto.EventStructure.BuildRateEventDto.BuildRatingResult[] Ratings, Dto.EventStructure.BuildRateEventDto.BuildRatingResults[] Results)
        {
            try
            {
                await RateEvents(Ratings,Results);
            }
            catch (Exception e)
            {
                Logs.WriteLine(PriorityEnum.High.GetHashCode(), "P C Botification Main Exception" + e.Message);                                
            }

        }

        /// <summary>
        /// Builds the ratings toast only when Ratings is non-null and the stored Is_Notified_Prompt
        /// flag is true. Builds the results toast only when Results is non-null and
        /// Is_Notified_Result is true. The two checks are independent, so one call can build both
        /// toasts.
        /// </summary>
        private static async Task RateEvents(Dto.EventStructure.BuildRateEventDto.BuildRatingResult[] Ratings, Dto.EventStructure.BuildRateEventDto.BuildRatingResults[] Results)
        {

            // A null record makes the log line below throw, which PCControlRateBuild catches and
            // logs.
            var notif = await DataBaseHelper.GetNotificationDetailsInfo();
            Logs.WriteLine(PriorityEnum.High.GetHashCode(), "Um notification  " + notif.Is_Notified_Prompt);

            if (Ratings != null )
            {
                Logs.WriteLine(PriorityEnum.High.GetHashCode(), "Notification Ratings   count " + Ratings.Length);
                if (notif.Is_Notified_Prompt != null && notif.Is_Notified_Prompt == true)
                    new RateWindows.RatingsNotification().BuildWindowsRatingsNotification(Ratings);
            }

            if(Results != null)
            {
                Logs.WriteLine(PriorityEnum.High.GetHashCode(), "Notification Results   count " + Results.Length);
                if (notif.Is_Notified_Result != null && notif.Is_Notified_Result ==true)
                    new RateWindows.ResultsNotification().BuildWindowsRatingsNotification(Results);
            }

        }
    }

}
