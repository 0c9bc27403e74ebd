using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using FenneTor.Http;
using FenneTor.Database;
using Newtonsoft.Json;
using FenneTor.Dto;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.Networking.Connectivity;
using Windows.UI.Notifications;
using Windows.Data.Xml.Dom;
using Logger;
using System.Net.NetworkInformation;
using NotificationPriority = FenneTor.BuildQuality;

namespace FenneTor.Util
{
    /// <summary>
    /// Pulls jobs for this device from the server, stores them in the local database, runs each new
    /// one and reports its result back with a PUT; the methods below pass the current job through
    /// the static job field rather than through parameters.
    /// </summary>
    sealed class JobUtil : HttpHandler
    {

        /// <summary>
        /// The job being handled. Because it is static, every JobUtil instance shares it;
        /// ProcessJobs assigns it before dispatching, and every other method here reads and changes
        /// whatever was assigned last, so none of them may run before a job has been set.
        /// </summary>
        private static Job job;

        public Windows.Foundation.IAsyncAction ProcessJobs()
        {
            return Task.Run(async delegate ()
            {
                ApplicationDataContainer localSettings = ApplicationData.Current.LocalSettings;
                DatabaseController dataBaseController = new DatabaseController();
                // Only jobs stored with the new status are read; a job whose report got HTTP 200
                // has been deleted from the table by PutJobAsync.
                List<Job> jobs = await dataBaseController.GetJobAsync(DatabaseController.JOB_STATUS_NEW);
                foreach (Job job in jobs)
                {
                    // This must come before the dispatch, because the handlers take the job from
                    // the static field; each handler is awaited, so it finishes before the loop
                    // assigns the next job.
                    JobUtil.job = job;

                    // Any commandType other than these two is skipped, with no report sent.
                    switch (job.commandType)
                    {
                        case "command":
                            await ProcessCommands();
                            break;
                        case "notification":
                            // A non-empty commandSubType carries the notification text: it is
                            // shown as a toast and stored with the current time and two "false"
                            // flag strings before the job is acknowledged.
                            if (!string.IsNullOrEmpty(job.commandSubType))
                            {
                                Commons.ShowToastNotification(NotificationPriority.Production, job.commandSubType);
                                await dataBaseController.InsertNotificationsIntoTable(job.commandSubType, DateTime.Now, "false", "false");
                            }
                            await ProcessNotifications();
                            break;
                    };

                }


            }).AsAsyncAction();

        }

        /// <summary>
        /// Sends the current job back to the server, with the response and status the caller has
        /// already filled in, wrapped in a one-element list together with the device auth key; the
        /// local row is deleted only on HTTP 200.
        /// </summary>
        public Windows.Foundation.IAsyncOperation<bool> PutJobAsync()
        {
            return Task.Run(async delegate ()
            {

                bool result;
                JobResponse jobResponse = new JobResponse();
                ApplicationDataContainer localSettings = ApplicationData.Current.LocalSettings;

                jobResponse.deviceAuthKey = localSettings.Values[AppConstants.AUTH_ID];
                IList<Job> jobs = new List<Job>();
                jobs.Add(job);
                jobResponse.data = jobs;

                // The PUT goes to the same JOBS_URL base as the GET in GetProcessJobs, but without
                // the device id in the path; the body carries the auth key instead.
                string json = JsonConvert.SerializeObject(jobResponse);
                string url = Commons.getServerUrl();
                url = url + AppConstants.JOBS_URL;
                HttpResponseMessage response = await DoPut(url, json);

                // A null response from DoPut is treated as a transport failure: a low-priority
                // toast with the current time is shown and the job stays in the local table.
                if (null == response)
                {
                    Commons.ShowToastNotification(NotificationPriority.Low, "PutJob failed" + DateTime.Now);
                    result = false;
                    return result;
                }

                // Any status other than exactly 200, including other 2xx codes, leaves the job in
                // the database.
                if (200 == (int)response.StatusCode)
                {
                    DatabaseController dataBaseController = new DatabaseController();
                    await dataBaseController.DeleteJobsAsync(job.jobId);
                }
                else
                {
                    Commons.ShowToastNotification(NotificationPriority.Low, "put job failed" + DateTime.Now);
                }
                result = false;

                return result;

            }).AsAsyncOperation();
        }

        /// <summary>
        /// Acknowledges a notification job as completed with success and no data; the guard skips
        /// the report when no job has been assigned or its commandType is empty.
        /// </summary>
        public Windows.Foundation.IAsyncAction ProcessNotifications()
        {
            return Task.Run(async () =>
            {
                if ((null != job) && (!string.IsNullOrEmpty(job.commandType)))
                {
                    job.response = new Response();
                    job.response.status = AppConstants.SUCCESS;
                    job.response.data = null;
                    job.status = AppConstants.COMPLETED;
                    _ = await PutJobAsync();
                }
            }).AsAsyncAction();


        }

        /// <summary>
        /// Dispatches on commandSubType; each case sets job.response and job.status, either
        /// directly or through a helper, before PutJobAsync serialises the job, so the helper has
        /// to finish first.
        /// </summary>
        public Windows.Foundation.IAsyncAction ProcessCommands()
        {
            return Task.Run(async delegate ()
            {
                switch (job.commandSubType)
                {
                    // HandleDAState runs synchronously and fills in the response, so the report
                    // that follows carries it.
                    case "enable-da":
                        HandleDAState("true");
                        _ = await PutJobAsync();
                        break;
                    case "disable-da":
                        HandleDAState("false");
                        _ = await PutJobAsync();
                        break;
                    // If the downloaded body is empty, DownloadTemplate leaves a fresh Response
                    // with default fields and does not change job.status, yet the job is still
                    // reported here.
                    case "survey-template":
                        await DownloadTemplate();
                        _ = await PutJobAsync();
                        break;
                    // Clearing the registration flag makes the next GetProcessJobs call register
                    // the device again before it fetches jobs.
                    case "reregisteration":
                        AppSettingsManager sharedPreferencesUtil = new AppSettingsManager();
                        sharedPreferencesUtil.SetRegistrationStatus(false);
                        job.response = new Response();
                        job.response.status = AppConstants.SUCCESS;
                        job.status = AppConstants.COMPLETED;
                        _ = await PutJobAsync();
                        break;
                    case "get-ipAddress":
                        job.response = new Response();
                        HostInformation hostInformation = new HostInformation();
                        hostInformation.ipAddress = GetIpAddress();
                        job.response.data = hostInformation;
                        job.response.status = AppConstants.SUCCESS;
                        job.status = AppConstants.COMPLETED;
                        _ = await PutJobAsync();
                        break;
                    case "status-devicePortal":
                        Windows.Web.Http.HttpResponseMessage response = await Commons.GetDevicePortalStatus();
                        job.response = new Response();
                        DevicePortalStatus devicePortalStatus = new DevicePortalStatus();
                        // Convert.ToString(true).ToLower() yields "true", so the portal status is
                        // sent as the lowercase string "true" for HTTP 200 and "false" for any
                        // other status.
                        if ((int)response.StatusCode == 200)
                        { 
                            devicePortalStatus.devicePortalStatus = Convert.ToString(true).ToLower();
                        }
                        else
                        {
                            devicePortalStatus.devicePortalStatus = Convert.ToString(false).ToLower();
                        }
                        devicePortalStatus.ipAddress = GetIpAddress();
                        job.response.data = devicePortalStatus;
                        job.response.status = AppConstants.SUCCESS;
                        job.status = AppConstants.COMPLETED;
                        _ = await PutJobAsync();
                        break;
                    case "enable-logging":
                        AppSettingsManager sharedPreferences = new AppSettingsManager();
                        sharedPreferences.SetLoggingStatus(true);
                        job.response = new Response();
                        job.response.status = AppConstants.SUCCESS;
                        job.status = AppConstants.COMPLETED;
                        _ = await PutJobAsync();
                        break;
                    case "disable-logging":
                        AppSettingsManager sharedPreference = new AppSettingsManager();
                        sharedPreference.SetLoggingStatus(false);
                        job.response = new Response();
                        job.response.status = AppConstants.SUCCESS;
                        job.status = AppConstants.COMPLETED;
                        _ = await PutJobAsync();
                        break;
                    case "get-location":
                        await GetLocationJobAsync();
                        _ = await PutJobAsync();
                        break;
                    // An unrecognised subtype gets no response and no PutJobAsync call, so the job
                    // is neither reported nor removed from the local table.
                    default: ;
                        break;
                };
            }).AsAsyncAction();
        }

        /// <summary>
        /// Returns the canonical name of the host name that DeviceDetails selects. The empty
        /// initial value is overwritten in every case.
        /// </summary>
        string GetIpAddress()
        {
            string ipAddress=string.Empty;

            DeviceDetails networkAdapter = new DeviceDetails();
            var hostnames = networkAdapter.IdentifyDeviceIp();

            ipAddress= hostnames.CanonicalName;

            return ipAddress;
        }
        /// <summary>
        /// Downloads the file named by job.filePath and overwrites RateBuildJson.txt in the app's
        /// local folder with it; job.featureName is stored in local settings under "FeatureName"
        /// only after the write succeeds.
        /// </summary>
        Windows.Foundation.IAsyncAction DownloadTemplate()
        {
            return Task.Run(async delegate ()
            {
                string fileName = job.filePath;
                // Despite its name, this is the local settings container.
                ApplicationDataContainer roamingSettings = ApplicationData.Current.LocalSettings;
                HttpResponseMessage response = await DownloadFileAWSAsync(fileName);
                byte[] responseArray = await response.Content.ReadAsByteArrayAsync();
                job.response = new Response();
                // An empty body skips all file work and leaves the response status unset.
                if (0 != responseArray.Length)
                {
                    try
                    {
                        StorageFolder localFolder = ApplicationData.Current.LocalFolder;
                        StorageFile templateFile = null;
                        try
                        {
                            templateFile = await localFolder.GetFileAsync("RateBuildJson.txt");
                        }
                        catch (Exception ex)
                        {
                            // Only a failure whose message contains this code leads to creating
                            // the file; any other failure to open it leaves templateFile null
                            // before the write.
                            if (ex.Message.ToString().ToLower().Contains("0x80070002"))
                            {
                                templateFile = await localFolder.CreateFileAsync("RateBuildJson.txt");
                            }
                        }
                        await FileIO.WriteBytesAsync(templateFile, responseArray);

                        roamingSettings.Values["FeatureName"] = job.featureName;

                        job.response.status = AppConstants.SUCCESS;
                        job.status = AppConstants.COMPLETED;

                        localFolder = null;
                        templateFile = null;
                    }
                    catch (Exception ex)
                    {

                        // Any failure in opening, creating or writing the file marks the response
                        // as failed but leaves job.status unchanged.
                        Logs.WriteLine((int)PriorityEnum.High, "Exception in DownloadTemplate ex: " + ex.Message);
                        job.response.status = AppConstants.FAILURE;
                    }
                }

            }).AsAsyncAction();
        }


        /// <summary>
        /// Parses state as a boolean and stores it as the sync status; Convert.ToBoolean accepts
        /// "true" or "false" in any case, and other text throws and is only logged. The job is
        /// marked completed with success in every case, even when state is empty or cannot be
        /// parsed.
        /// </summary>
        public void HandleDAState(string state)
        {
            ApplicationDataContainer localSettings = ApplicationData.Current.LocalSettings;
            AppSettingsManager sharedPreferencesUtil = new AppSettingsManager();

            if ((!string.IsNullOrEmpty(state)))
            {
                try
                {
                    bool enableDeviceAnalytics = Convert.ToBoolean(state);
                    sharedPreferencesUtil.SetSyncStatus(enableDeviceAnalytics);
                }catch (Exception ){
                    Logger.Logs.WriteLine((int)PriorityEnum.High, "HandleDAState. state element does not contain true or false");
                }
            }
            job.response = new Response();
            job.response.status = AppConstants.SUCCESS;
            job.status = AppConstants.COMPLETED;
        }


        /// <summary>
        /// Fills a DeviceInfoDtoClass through DeviceDetails.GetLocationInfo, discards the value
        /// that call returns, and attaches the filled object as the job's response data; the caller
        /// then reports it.
        /// </summary>
        public Windows.Foundation.IAsyncAction GetLocationJobAsync()
        {
            return Task.Run(async delegate ()
            {
                DeviceInfoDtoClass geolocationInformation = new DeviceInfoDtoClass();
                DeviceDetails networkAdapter = new DeviceDetails();
                _ = await networkAdapter.GetLocationInfo(geolocationInformation);
                job.response = new Response();
                job.response.data = geolocationInformation;
                job.response.status = AppConstants.SUCCESS;
                job.status = AppConstants.COMPLETED;
            }).AsAsyncAction();
        }


        #region Get RateBuild Jobs

        /// <summary>
        /// Runs a full polling cycle: check the network, register if the stored registration flag
        /// is false, fetch this device's jobs, store them, then process the stored new jobs.
        /// </summary>
        public Windows.Foundation.IAsyncOperation<bool> GetProcessJobs()
        {
            return Task.Run(async delegate ()

            {
                // Without a network the cycle stops before it touches settings or the database.
                if (!Commons.IsNetworkPresent())
                {
                    Logger.Logs.WriteLine((int)PriorityEnum.High, "Network exception.");
                    return false;
                }

                try
                {
                    ApplicationDataContainer applicationDataContainer = ApplicationData.Current.LocalSettings;
                    string serverUrl = Commons.getServerUrl();
                    DeviceDetails deviceRegistration = new DeviceDetails();
                    AppSettingsManager sharedPreferencesUtil = new AppSettingsManager();
                    if (!sharedPreferencesUtil.GetRegistrationStatus())
                    {
                        BaseRequest baseRequest = new BaseRequest();
                        string json = await deviceRegistration.GetDeviceRegistrationJson(baseRequest);
                        HttpStatusCode responseStatusCode = await RegistertheDevice(json, serverUrl);
                        // A failed registration ends the cycle, so no jobs are fetched while the
                        // device is unregistered.
                        if (200 != (int)responseStatusCode)
                        {
                            return false;
                        }
                    }
                    // The device id is appended to the same base path that PutJobAsync uses
                    // without it.
                    serverUrl = serverUrl + AppConstants.JOBS_URL + deviceRegistration.GetDeviceId();
                    List<Job> jobList = await GetJobsFromServer(serverUrl);
                    DatabaseController dataBaseController = new DatabaseController();
                    await dataBaseController.InsertJobListAsync(jobList);
                    // ProcessJobs reads the jobs back from the database by status rather than
                    // working from jobList directly.
                    await ProcessJobs();
                    serverUrl = null;
                    deviceRegistration = null;
                }
                catch (DAException daException)
                {
                    // Only an invalid-auth-key DAException is logged; any other DAException is
                    // swallowed with no log entry.
                    if (daException.errorCode == (int)DAErrorCodes.InvalidAuthKey)
                    {
                        Logger.Logs.WriteLine((int)PriorityEnum.High, " DAException in GetProcessJobs: " + daException);
                    }
                }
                catch (Exception ex)
                {
                    // Any other exception is logged with its inner exception and message, and the
                    // cycle ends.
                    Logger.Logs.WriteLine((int)PriorityEnum.High, " InnerException : " + ex.InnerException + "  Message :" + ex.Message);
                }

                return false;


            }).AsAsyncOperation();
        }
        #endregion
    }
}
