using DB;
using FenneTor.Database;
using FenneTor.Dto;
using FenneTor.Dto.FileUploader;
using FenneTor.JsonUtility;
using FenneTor.Util;
using Logger;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Windows.Data.Json;
using Windows.Storage;
using Windows.Storage.Streams;

namespace FenneTor.Http
{
    /// <summary>
    /// This Class is a util Class to Upload Json to the server
    /// </summary>
    /// <since>11 August 2015</since>
    /// Version:1.0

    sealed class EventUploadManager : HttpHandler
    {
        /// <summary>
        /// Shared by every instance, this flag lets only one upload pass run at a time. It is
        /// checked and set under uploadLock before the first await and cleared when the pass ends,
        /// even by an exception, so a second call made while a pass is running only logs and
        /// returns.
        /// </summary>
        private static bool isUploadOngoing = false;
        private static readonly object uploadLock = new object();
        /// <summary>
        /// EVENT data type
        /// </summary>
        internal const Int32 EVENTS   = 1;

        /// <summary>
        /// LOG_EVENTS data type
        /// </summary>
        internal const Int32 LOG_EVENTS = 2;

        /// <summary>
        /// THIRD_PARTY_EVENTS data type
        /// </summary>
        internal const Int32 THIRD_PARTY_EVENTS = 3;

        public const string _signature = "Signature=";

        private AppSettingsManager _settingManager;


        public EventUploadManager()
        {
            _settingManager = new AppSettingsManager();
        }



        /// <summary>
        /// This method uploads the pending events and log events to the server.
        /// </summary>
        /// <returns>A <see cref="IAsyncAction"/> isUploadOngoing - Boolean value to control the access</returns>
        public Windows.Foundation.IAsyncAction PokeAll()
        {
            // The upload runs on a thread-pool task and is handed back to Windows Runtime callers
            // as an IAsyncAction.
            return Task.Run(async () =>
            {
                // When sync is disabled, nothing is uploaded and the network is not checked.
                if (_settingManager.GetSyncStatus())
                {
                if (Util.Commons.IsNetworkPresent() && StartUpload())
                    {
                        try
                        {
                            // Plain events are uploaded before log events. Each call is awaited,
                            // so the two passes never overlap.
                            await poke(EventUploadManager.EVENTS);
                            await poke(EventUploadManager.LOG_EVENTS);
                        }
                        finally
                        {
                            isUploadOngoing = false;
                        }
                    }
                    else
                    {
                        Logger.Logs.WriteLine((Int32)PriorityEnum.MEDIUM, "not going to poke");
                    }
                }
                else
                {
                    Logger.Logs.WriteLine((Int32)PriorityEnum.MEDIUM, "[Poke]" + AppConstants.DA_SYNC_DISABLED_MESSAGE);
                }
            }).AsAsyncAction();
        }

        /// <summary>
        /// This method uploads the pending events of the given data type to the server.
        /// </summary>
        /// <param name="type">a integer constant of the data type</param>
        /// <returns>A <see cref="IAsyncAction"/> </returns>
        public Windows.Foundation.IAsyncAction Poke(object type)
        {
            return Task.Run(async () =>
            {
                try
                {
                    // Convert.ToInt16 throws for values that are not numeric or that fall outside
                    // the Int16 range. The catch below logs such a value and uploads nothing.
                    int eventType = Convert.ToInt16(type);
                    if (_settingManager.GetSyncStatus())
                    {
                        if (Util.Commons.IsNetworkPresent() && StartUpload())
                        {
                            try
                            {
                                // Only the one requested data type is uploaded here. The other
                                // types stay in the store until a later call.
                                await poke(eventType);
                            }
                            finally
                            {
                                isUploadOngoing = false;
                            }
                        }
                        else
                        {
                            Logger.Logs.WriteLine((Int32)PriorityEnum.MEDIUM, "not going to poke");
                        }
                    }
                    else
                    {
                        Logger.Logs.WriteLine((Int32)PriorityEnum.MEDIUM, "[Poke]" + AppConstants.DA_SYNC_DISABLED_MESSAGE);
                    }
                }
                catch (Exception)
                {
                    Logger.Logs.WriteLine((Int32)PriorityEnum.MEDIUM, "[Poke]filter may not be int");
                }
            }).AsAsyncAction();
        }




        /// <summary>
        /// Sets the flag unless a pass is running; true when this call may start one.
        /// </summary>
        private static bool StartUpload()
        {
            lock (uploadLock)
            {
                if (isUploadOngoing)
                    return false;
                isUploadOngoing = true;
                return true;
            }
        }

        /// <summary>
        /// This method reads the events of the given data type from the database and uploads them.
        /// </summary>
        /// <param name="type">a integer constant</param>
        /// <returns>A <see cref="Task"/> </returns>
        private async Task poke(int type)
        {
            // Dispatches on the data type constants. An unknown value falls through to default and
            // does nothing.
            List<Events> list = null;

            DatabaseController dbController = new DatabaseController();
            switch (type)
            {
                case EventUploadManager.EVENTS:
                    {                            
                            // All stored events are read in one call and handed to Upload, which
                            // splits them into size-limited batches. This branch does not recurse.
                            list = await dbController.GetAllEvents();
                            if (list.Count > 0)
                            {
                                await Upload(list);
                            }                           
                        break;
                    }
                case EventUploadManager.LOG_EVENTS:
                    {

                        // Reads at most 5 log events at a time. After each chunk is uploaded, the
                        // method calls itself again, and the loop ends when the store returns an
                        // empty list or the chunk's first event stays in it.
                        list = await dbController.GetLogEvents(5);
                        if (list.Count > 0)
                        {
                            await UploadLogEvents(list);
                            // The recursion goes on only when the first event just read was
                            // removed from the store by UploadEvents or DeleteEventAsync. Events
                            // that stay in the store end the loop until a later call.
                            if ((await dbController.GetLogEvents(1)).FirstOrDefault()?.id != list[0].id)
                                await this.poke(EventUploadManager.LOG_EVENTS);
                        }

                        break;
                    }
                case EventUploadManager.THIRD_PARTY_EVENTS:
                    {

                        // Uses the same 5-at-a-time loop as log events, but reads events that
                        // carry an app version and posts them directly, without size batching.
                        list = await dbController.GetEventsWithAppVersionAsync(5);
                        if (list.Count > 0)
                        {
                            await UploadEvents(list);
                            if ((await dbController.GetEventsWithAppVersionAsync(1)).FirstOrDefault()?.id != list[0].id)
                                await this.poke(EventUploadManager.THIRD_PARTY_EVENTS);
                        }

                        break;
                    }


                default:
                    break;
            }
        }

        /// <summary>
        /// This method uploads the log file in log events table.
        /// </summary>
        /// <param name="dbEventList">List<Events> list</param>
        /// <returns>A <see cref="bool"/></returns> <True> successfully uploaded to the server
        /// <False> not able to upload to the server
        private Windows.Foundation.IAsyncOperation<bool> UploadLogEvents(List<Events> dbEventList)
        {
            // Returns true once every event in the list has been visited. Returns false only when
            // an exception escapes the loop.
            return Task.Run(async () =>
            {
            try
            {
                foreach (Events logEvent in dbEventList)
                {
                    //1. Validate events
                    if (logEvent == null || string.IsNullOrEmpty(logEvent.logUrl))
                    {
                        // An event without a log url is passed over and is not deleted here.
                        continue;
                    }

                    bool logDataPresent = false;
                    int eventDataLength = 0;
                    //check if event data is present override default value if it is not null
                    if (!string.IsNullOrEmpty(logEvent.eventData))
                    {
                        eventDataLength = logEvent.eventData.Length;
                    }

                    //If the event data is too large, the event is skipped
                    if (eventDataLength > 2500)
                    {
                        logDataPresent = true;
                    }
                    else
                    {
                        //2. Upload log file

                        string logFileName = string.Empty;

                        //check for the status of log file if its already uploaded earlier then do not upload again
                        if(logEvent.logUrl.StartsWith("https://s3")){
                           
                        logFileName =  logEvent.logUrl;

                        }
                        else{
                          //check if the LogUrl has the local UWP path of the log file if not means its already uploded
                          logFileName = await UploadFile(logEvent.logUrl);

                        }

                        //3. Once file is uploaded, update the instance file url with the url returned
                        if (!string.IsNullOrEmpty(logFileName))
                        {
                            // The event now points at the remote url instead of the local path, so
                            // the server receives the uploaded location.
                            logEvent.logUrl = logFileName;

                            //4. upload event to the server
                            List<Events> list = new List<Events>();
                            list.Add(logEvent);
                            // Each log event is posted on its own, as a one-element list.
                            bool status = await UploadEvents(list);
                        }
                        else
                            logDataPresent = true;
                    }

                    //5. Delete the event if it could not be uploaded, delete only one event
                    if (logDataPresent)
                    {
                        // Deletes only the current event, and only when it was oversized or its
                        // file could not be uploaded.
                        await new DatabaseController().DeleteEventAsync(logEvent);
                    }
                }
                return true;

            }
            catch (DAException ex)
            {
                Logger.Logs.WriteLine((Int32)PriorityEnum.MEDIUM, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Logs.WriteLine((Int32)PriorityEnum.MEDIUM, ex.Message);
            }
            return false;
            }).AsAsyncOperation();
        }


        /// <summary>
        /// This method uploads the log file to the storage server and deletes the local copy
        /// </summary>
        /// <param name="logUrl">local path of the log file to be uploaded</param>
        /// <returns>The url of the uploaded file, or an empty string if the upload failed</returns>
        private Windows.Foundation.IAsyncOperation<String> UploadFile(string logUrl)
        {
            // The local file is deleted only after a 200 response, so a failed upload leaves it on
            // disk for a later retry.
            return Task.Run(async () =>
            {
            String url = string.Empty;

            try
            {
                StorageFile file = await StorageFile.GetFileFromPathAsync(logUrl);
                string fileName = file.Name;
                //S3 does not allow space, replace with " _ "
                fileName = fileName.Replace(" ", "_");
                using Stream fileStream = await file.OpenStreamForReadAsync();
                using StreamContent fileContent = new StreamContent(fileStream);

                FileUploaderUtility fileUploaderUtility = new FileUploaderUtility(file);
                // The digest and length computed here are signed by the server and must describe
                // the same bytes that are PUT below.
                string contentHash = await fileUploaderUtility.GetFileMessageDigest();
                ulong contentLength = await fileUploaderUtility.GetContentLengthAsync();

                //Prepare JSON body for Sending request to EF and getting Auth String from EF
                AuthTokenRequestClass awsAuthReq = new AuthTokenRequestClass();
                DataRequestClass fileUploaderData = new DataRequestClass();
                var localSettings = ApplicationData.Current.LocalSettings;
                awsAuthReq.deviceAuthKey = Convert.ToString(localSettings.Values[AppConstants.AUTH_ID]);
                //For AWS URL has to be https://
                fileUploaderData.endPointURL = "https://" + localSettings.Values[AppConstants.LOG_URL_KEY] + "/" + fileName;
                fileUploaderData.contentLength = Convert.ToString(contentLength);
                fileUploaderData.contentLength = Convert.ToString(contentLength);
                fileUploaderData.contentHash = contentHash;
                awsAuthReq.data = fileUploaderData;

                //Response from AWS Auth
                AuthTokenResponseClass awsAuthRes = new AuthTokenResponseClass();
                DataResponseClass authenticationAWSResponseData = new DataResponseClass();

                //Get the Auth Token
                string requestData = JsonConvert.SerializeObject(awsAuthReq);
                // Asks the server for a signed S3 authorization for this one file before uploading
                // it.
                HttpResponseMessage responseMsg = await this.DoPost(Commons.getServerUrl() + AppConstants.AWS_AUTHKEY_URL, requestData);

                //Deseriliaze response

                IDictionary<string, IJsonValue> jsonObject = new Dictionary<string, IJsonValue>();

                byte[] authBody = await responseMsg.Content.ReadAsByteArrayAsync();

                // The response is flattened into a key/value map so that the four fields below can
                // be read by name.
                JsonFlattener.ObjectToJson(Windows.Data.Json.JsonObject.Parse(System.Text.Encoding.UTF8.GetString(authBody, 0, authBody.Length)), jsonObject);

                // Each of these keys must be present, because a missing key throws
                // KeyNotFoundException. The general catch below logs and rethrows it.
                awsAuthRes.message = System.Convert.ToString(jsonObject["message"].GetString());
                authenticationAWSResponseData.date = System.Convert.ToString(jsonObject["date"].GetString());
                authenticationAWSResponseData.authorizationHeader = System.Convert.ToString(jsonObject["authorizationHeader"].GetString());
                authenticationAWSResponseData.securityToken = System.Convert.ToString(jsonObject["securityToken"].GetString());
                awsAuthRes.data = authenticationAWSResponseData;


                //Generate Header
                IDictionary<String, String> header = GetHeaderAWSAuth(Convert.ToString(contentLength), contentHash, awsAuthRes);

                //API to upload file
                var log_url = "https://" + localSettings.Values[AppConstants.LOG_URL_KEY] + "/" + fileName;
                // Sends the file with the headers built from the server's authorization response.
                var result = await this.DoPutLogs(log_url, file, 0, header);
                if (result.StatusCode == HttpStatusCode.OK)
                {
                    url = log_url;
                    //FImally delete the file from the local
                    await file.DeleteAsync();
                }
            }
            catch (FileNotFoundException ex)
            {
                // A missing file is logged and treated as a failed upload, so the caller gets an
                // empty url rather than an exception.
                Logger.Logs.WriteLine((Int32)PriorityEnum.MEDIUM, "File not found. " + logUrl + "\n" + ex);

            }
            catch (Exception ex)
            {
                Logger.Logs.WriteLine((Int32)PriorityEnum.MEDIUM, "Exception while uploading. " + ex);
                // Every other failure is rethrown to the caller after logging.
                throw;

            }
            return url;
            }).AsAsyncOperation();
        }



        /// <summary>
        /// This method uploads the events in batches whose event data stays within the size limit.
        /// </summary>
        /// <returns>A <see cref="IAsyncOperation<bool>"/>.</returns>
        /// <True> successfully uploaded to the server
        /// <False> not able to upload to the server
        private Windows.Foundation.IAsyncOperation<bool> Upload(object list)
        {
            // Events are grouped so that the total eventData length of each posted batch is at
            // most 2500 characters.
            return Task.Run(async () =>
            {
            try
            {
                // Throws InvalidCastException for anything other than List<Events>. The general
                // catch below turns that into false.
                List<Events> eventsLst = (List<Events>)list;

                //Create a new list with all events with size < 2500

                if (eventsLst != null && eventsLst.Count > 0)
                {
                    List<Events> lstWithEventsLessThan2500 = new List<Events>();
                    int LengthSoFar = 0;
                    int eventDataLength = 0;

                        foreach (Events eve in eventsLst)
                        {
                            eventDataLength = string.IsNullOrEmpty(eve.eventData) ? 0 : eve.eventData.Length;
                            // For example, with data lengths 1000, 1200 and 800: the first two
                            // make 2200. Adding 800 would reach 3000, so the batch of two is
                            // posted and the 800 starts a new batch.
                            if ((LengthSoFar + eventDataLength > 2500))
                            {
                                // An empty pending batch is not posted. This happens when the
                                // first event seen is itself over the limit.
                                if (lstWithEventsLessThan2500.Count>0)
                                {
                                   await UploadEvents(lstWithEventsLessThan2500);
                                   lstWithEventsLessThan2500 = new List<Events>();
                                   LengthSoFar = 0;
                                }                            
                            }

                                eventDataLength = 0;
                               //check if event data is present override default value if it is not null
                                if (!string.IsNullOrEmpty(eve.eventData))
                                {
                                  eventDataLength = eve.eventData.Length;
                                }
                                // An event exactly 2500 characters long still fits in a batch on
                                // its own.
                                if( eventDataLength <= 2500) 
                                {
                                     lstWithEventsLessThan2500.Add(eve);
                                     LengthSoFar += eventDataLength;                           
                                }
                                else
                                {
                                // delete event
                                 await new DatabaseController().DeleteEventAsync(eve);
                                }

                            }
                            //Now call uplaod events for remaining list
                            if (lstWithEventsLessThan2500.Count > 0)
                            {
                            // Posts whatever is left after the loop. This batch is always within
                            // the limit.
                            await UploadEvents(lstWithEventsLessThan2500);
                        }
                            lstWithEventsLessThan2500 = null;
                }
                // Returns true even when a batch post failed, because UploadEvents results are not
                // checked here.
                return true;
            }
            catch (DAException ex)
            {
                Logger.Logs.WriteLine((Int32)PriorityEnum.MEDIUM, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Logs.WriteLine((Int32)PriorityEnum.MEDIUM, ex.Message);
            }
            return false;
            }).AsAsyncOperation();
        }

        #region Post Event JSON to server

        /// <summary>
        /// This method is a util Method to Post the event Json message to the Server.
        /// </summary>
        /// <param name="obj"> event data to be sent.</param>
        /// <returns>A <see cref="IAsyncOperation<bool>"/>.</returns>

        public Windows.Foundation.IAsyncOperation<Boolean> SendEvent(Object obj)
        {
            // Posts a single event straight to the server without going through the local store.
            return Task.Run(async () =>
            {
                EventDataRequestClass eventRequestData = null;
                bool eventPostResult = false;

                try
                {
                //Check JSON & path validations
                if ((eventRequestData = (EventDataRequestClass)obj) == null || string.IsNullOrEmpty(Convert.ToString(eventRequestData.eventName)))
                {
                    return false;
                }
                else
                {
                    DeviceDetails _device = new DeviceDetails();
                    BaseRequest _deviceRegistrationData = new BaseRequest();
                    string _serverUrl = Commons.getServerUrl();
                    // Registers the device first when it is not yet registered. If registration
                    // fails, the result stays false, but the event is still posted below.
                    if (!_settingManager.GetRegistrationStatus())
                    {
                        string requestData = await _device.GetDeviceRegistrationJson(_deviceRegistrationData);
                        HttpStatusCode statusCode = await this.RegistertheDevice(requestData, _serverUrl);
                        if (HttpStatusCode.OK != statusCode)
                        {
                            eventPostResult = false;
                        }
                    }

                    // If log files was not uploaded successfully while saving, retry uploading it once again
                    if (!String.IsNullOrEmpty(eventRequestData.logFile))
                    {
                        // The local path is replaced with the uploaded url. It is replaced with an
                        // empty string when the upload failed or the file was missing.
                        string uploadedLogFile = await this.UploadFile(eventRequestData.logFile);
                        eventRequestData.logFile = uploadedLogFile;
                    }

                    var localSettings = ApplicationData.Current.LocalSettings;
                    EventRequestClass postEventRequest = new EventRequestClass();
                    postEventRequest.data = new List<EventDataRequestClass>();
                    postEventRequest.data.Add(eventRequestData);
                    // Every event request carries the device key from local settings.
                    postEventRequest.deviceAuthKey = localSettings.Values[AppConstants.AUTH_ID];

                    string requestInJson = JsonConvert.SerializeObject(postEventRequest);
                    var result = await this.DoPost(_serverUrl + AppConstants.EVENTS_URL, requestInJson);
                    if (result == null)
                    {
                        // A null response and a non-200 response are both reported to the user as
                        // a failure. Only a 200 response returns true.
                        Commons.ShowToastNotification(BuildQuality.Low, "Sending event failed" + DateTime.Now);
                        eventPostResult = false;
                    }
                    else if (result.StatusCode == HttpStatusCode.OK)
                    {
                        Commons.ShowToastNotification(BuildQuality.Low, "Event sent successfully" + DateTime.Now);
                        eventPostResult = true;
                    }
                    else
                    {
                        Commons.ShowToastNotification(BuildQuality.Low, "Sending event failed" + DateTime.Now);
                    }

                    _deviceRegistrationData = null;
                    _device = null;
                    _serverUrl = null;
                    postEventRequest = null;
                }
                }
                catch (DAException ex)
                {
                    Logger.Logs.WriteLine((Int32)PriorityEnum.MEDIUM, ex.Message);
                    // Exceptions are logged and then rethrown, so callers see the failure rather
                    // than false.
                    throw;
                }
                catch (Exception ex)
                {
                    Logger.Logs.WriteLine((Int32)PriorityEnum.HIGH, " Exception found in UploadEvents() : " + ex.Message);
                    throw;
                }

                return eventPostResult;
            }).AsAsyncOperation();
        }
        #endregion Post Event JSON to server

        /// <summary>
        /// This method registers the device with the server if it is not registered yet.
        /// </summary>
        /// <returns>A <see cref="Task{OperationStatus}"/>.</returns>
        public async Task<OperationStatus> RegisterDeviceAsync()
        {
            // The result starts as FAILED. If sync is on but the device is already registered, it
            // stays FAILED with an empty message.
            OperationStatus _responseStatus = new OperationStatus(OperationStatus.FAILED, "");
            try
            {
                if (_settingManager.GetSyncStatus())
                {
                    DeviceDetails _device = new DeviceDetails();
                    BaseRequest _deviceRegistrationData = new BaseRequest();
                    string _serverUrl = Commons.getServerUrl();
                    if (!_settingManager.GetRegistrationStatus())
                    {
                        string requestData = await _device.GetDeviceRegistrationJson(_deviceRegistrationData);
                        HttpStatusCode statusCode = await this.RegistertheDevice(requestData, _serverUrl);
                        // OK is reported only when registration is actually performed and the
                        // server answers 200.
                        if (HttpStatusCode.OK == statusCode)
                        {
                            _responseStatus.statusCode = OperationStatus.OK;
                        }
                    }
                    _serverUrl = null;
                }
                else
                {
                    _responseStatus.message = AppConstants.DA_SYNC_DISABLED_MESSAGE;
                }
            }
            catch (DAException ex)
            {
                Logger.Logs.WriteLine((Int32)PriorityEnum.MEDIUM, "RegistrationOnAppStartUp() : " + ex.Message);
                _responseStatus.statusCode = OperationStatus.FAILED;
                _responseStatus.message = ex.Message;
            }
            catch (Exception ex)
            {
                Logger.Logs.WriteLine((Int32)PriorityEnum.MEDIUM, "RegistrationOnAppStartUp() : " + ex.Message);
                _responseStatus.statusCode = OperationStatus.FAILED;
                _responseStatus.message = ex.Message;
            }
            return _responseStatus;
        }

        #region Upload Events to Server

        /// <summary>
        /// Get List of events, remove them from the database and upload them to the server
        /// </summary>
        /// <param name="list">List of events from database</param>
        /// <returns></returns>
        private Windows.Foundation.IAsyncOperation<bool> UploadEvents(object list)
        {
            // Events are deleted from the store before they are posted. Only specific DAException
            // messages put them back.
            return Task.Run(async () =>
            {
                HttpResponseMessage result = null;
                DAException exception = null;
                bool returnValue = false;
                List<Events> dbEventList = (List<Events>)list;
                ApplicationDataContainer localSettings = ApplicationData.Current.LocalSettings;
                DeviceDetails device = new DeviceDetails();
                BaseRequest deviceRegistrationData = new BaseRequest();
                string serverUrl = Commons.getServerUrl();
                EventRequestClass postEventRequest = new EventRequestClass();
                DatabaseController dbController = new DatabaseController();

                try
                {

                    // A device that is not registered and cannot register returns false before
                    // anything is deleted.
                    if (!_settingManager.GetRegistrationStatus())
                    {
                        string requestData = await device.GetDeviceRegistrationJson(deviceRegistrationData);
                        HttpStatusCode statusCode = await this.RegistertheDevice(requestData, serverUrl);
                        if (HttpStatusCode.OK != statusCode)
                        {
                            return false;
                        }
                    }

                    if (dbEventList != null && dbEventList.Count > 0)
                    {
                        List<EventDataRequestClass> eventReqData = new List<EventDataRequestClass>();
                        PriorityEnum p = PriorityEnum.MEDIUM;
                        Logger.Logs.WriteLine(p.GetHashCode(), "--------------Uploading events------------");
                        //All valid event data is obtained here

                        foreach (var dbEvent in dbEventList)
                        {
                            // Copies each stored event into its request shape. The logUrl column
                            // is sent as logFile.
                            EventDataRequestClass eventRequestData = new EventDataRequestClass();
                            eventRequestData.eventData = dbEvent.eventData;
                            eventRequestData.eventName = dbEvent.eventName;
                            eventRequestData.appVersion = dbEvent.appVersion;
                            eventRequestData.packageName = dbEvent.packageName;
                            eventRequestData.swBuildVersion = dbEvent.swBuildVersion;
                            eventRequestData.timeStamp = dbEvent.timeStamp;
                            eventRequestData.id = dbEvent.id;
                            eventRequestData.message = dbEvent.message;
                            eventRequestData.pid = dbEvent.pid;
                            eventRequestData.logFile = dbEvent.logUrl;
                            eventRequestData.osVersion = dbEvent.osVersion;
                            eventRequestData.eventType = dbEvent.eventType;
                            eventReqData.Add(eventRequestData);
                            p = PriorityEnum.MEDIUM;
                            Logger.Logs.WriteLine(p.GetHashCode(), eventRequestData.logFile + " " + eventRequestData.eventData + " " + eventRequestData.eventName);
                        }
                        postEventRequest.data = eventReqData;
                        postEventRequest.deviceAuthKey = localSettings.Values[AppConstants.AUTH_ID];
                        //after copying all valid data deleting the events which are already read
                        await dbController.DeleteEventsAsync(dbEventList);
                        string requestInJson = JsonConvert.SerializeObject(postEventRequest);
                        result = await this.DoPost(serverUrl + AppConstants.EVENTS_URL, requestInJson);
                        // A null response or a non-200 response is logged, and the method returns
                        // false.
                        if (result == null)
                        {
                            p = PriorityEnum.HIGH;
                            Logger.Logs.WriteLine(p.GetHashCode(), "Sending event failed in EventUploadManager().UploadEvents()" + DateTime.Now);
                        }
                        else if (result.StatusCode == HttpStatusCode.OK)
                        {
                            returnValue = true;
                            if (postEventRequest != null && postEventRequest.data != null)
                            {
                                foreach (EventDataRequestClass data in postEventRequest.data)
                                {
                                    //Reset the Application Crash Count
                                    Commons.SetApplicationCrashCount(returnValue, data);
                                }
                            }
                            p = PriorityEnum.HIGH;
                            Logger.Logs.WriteLine(p.GetHashCode(), "Sending event Sent in EventUploadManager().UploadEvents()" + DateTime.Now);
                        }
                        else
                        {
                            p = PriorityEnum.HIGH;
                            Logger.Logs.WriteLine(p.GetHashCode(), "Sending event failed in EventUploadManager().UploadEvents()" + DateTime.Now);
                        }
                    }

                    localSettings = null;
                    postEventRequest = null;
                    device = null;
                    serverUrl = null;
                    deviceRegistrationData = null;
                }
                catch (DAException ex)
                {
                    exception = ex;
                    PriorityEnum p = PriorityEnum.MEDIUM;
                    Logger.Logs.WriteLine(p.GetHashCode(), "DA-Exception Found in EventUploadManager().UploadEvents() : " + ex.Message);
                }
                catch (Exception ex)
                {
                    PriorityEnum p = PriorityEnum.MEDIUM;
                    Logger.Logs.WriteLine(p.GetHashCode(), "Exception Found in EventUploadManager().UploadEvents() : " + ex.Message);
                }
                finally
                {
                    // now add data back to event db on network or server errors
                    if (exception != null && dbEventList != null && (exception.Message == "Network Unavailable" || exception.Message == "Server Internal Error" || exception.Message == "Unexception Error"))
                    {
                        await dbController.InsertEventsAsync(dbEventList);
                    }
                }

                return returnValue;
            }).AsAsyncOperation();
        }

        #endregion Upload Events to Server

        #region Get Favorite Build Rating from the server
        /// <summary>
        /// Method to Get the Favorite Builds from the EF server
        /// </summary>
        public Windows.Foundation.IAsyncAction GetBuildRatings()
        {
            // Fetches ratings for this device serial and software build, and stores them locally.
            return Task.Run(async () =>
            {
                DeviceDetails device = new DeviceDetails();
                string path = Commons.getServerUrl() + AppConstants.GET_BUILD_RATING_API + "deviceSerialNo=" + device.GetDeviceId() + "&buildName=" + DeviceDetails.GetSoftwareVersion();
                // The response is read without a status check. A body that does not parse as a
                // JSON object makes JsonObject.Parse throw out of the task.
                var http = await this.DoGet(path, true);
                byte[] jsonData = await http.Content.ReadAsByteArrayAsync();
                IDictionary<String, IJsonValue> objects = new Dictionary<String, IJsonValue>();
                JsonFlattener.ObjectToJson(Windows.Data.Json.JsonObject.Parse(System.Text.Encoding.UTF8.GetString(jsonData, 0, jsonData.Length)), objects);
                // Ratings are stored only when the response contains a "ratings" key. Otherwise,
                // nothing is written.
                if (objects.ContainsKey("ratings"))
                {
                    List<BuildRatingModel.Rating> Rating = JsonConvert.DeserializeObject<List<BuildRatingModel.Rating>>(objects["ratings"].Stringify());
                    await new DatabaseController().InsertBuildRatingList(Rating);
                }

            }).AsAsyncAction();
        }
        #endregion Get Favorite Build Rating from the server

        /// <summary>
        /// This method deletes all events from the database when the flush flag is set
        /// </summary>

        #region CleanDatabase

        public Windows.Foundation.IAsyncAction CleanDatabase()
        {
            return Task.Run(async () =>
            {
                // A missing "flush" setting converts to an empty string, so no events are deleted.
                string apiFlushFlag = Convert.ToString(
                ApplicationData.Current.LocalSettings.Values["flush"]);

                // The comparison is exact and case-sensitive, so only the string "true" triggers
                // the flush.
                if (!string.IsNullOrEmpty(apiFlushFlag) && apiFlushFlag.Equals("true"))
                {
                    await new DatabaseController().DeleteAllEventAsync();
                    // The flag is reset only after the delete completes. If the delete throws, the
                    // flag stays "true" and the flush runs again on the next call.
                    ApplicationData.Current.LocalSettings.Values["flush"] = "false";
                }
            }).AsAsyncAction();
        }


        #endregion CleanDatabase

        /// <summary>
        /// This method sync's the device for latest updates.
        /// </summary>
        /// <returns>A <see cref="IAsyncOperation<OperationStatus>"/>.</returns>
        #region Sync Device

        internal Windows.Foundation.IAsyncOperation<OperationStatus> SyncDeviceAsync()
        {
            return Task.Run(async () =>
            {
                OperationStatus _responseStatus = new OperationStatus(OperationStatus.FAILED, "");
                if (_settingManager.GetSyncStatus())
                {
                    PriorityEnum p = PriorityEnum.HIGH;
                    Logger.Logs.WriteLine((Int32)p, " GetDeviceSync Started ");
                    DeviceDetails _device = new DeviceDetails();
                    BaseRequest _deviceSyncRequest = new BaseRequest();
                    string requestData = await _device.GetDeviceSyncJson(_deviceSyncRequest);
                    string serverURL = Commons.getServerUrl();
                    // The tile is refreshed only when the server answers 200.
                    var statusCode = await this.SyncDevice(requestData, serverURL);
                    if (HttpStatusCode.OK == statusCode)
                    {
                        //Update Tile
                        await new TileUpdater().UpdateAppTile();
                        _responseStatus.statusCode = OperationStatus.OK;
                    }
                    else if (HttpStatusCode.OK != statusCode)
                    {
                        p = PriorityEnum.MEDIUM;
                        Logger.Logs.WriteLine((Int32)p, "Sync device failed");
                        _responseStatus.statusCode = OperationStatus.FAILED;
                        // Any other status, including network failures reported as a status,
                        // produces this message.
                        _responseStatus.message = "Sync failed. Network or Server error";
                    }
                    p = PriorityEnum.MEDIUM;
                    Logger.Logs.WriteLine((Int32)p, "GetDeviceSync  returned");

                }
                else
                {
                    PriorityEnum p = PriorityEnum.MEDIUM;
                    Logger.Logs.WriteLine((Int32)p, "[SyncDevice]" + AppConstants.DA_SYNC_DISABLED_MESSAGE);
                    _responseStatus.statusCode = OperationStatus.FAILED;
                    _responseStatus.message = AppConstants.DA_SYNC_DISABLED_MESSAGE;
                }
                return _responseStatus;
            }).AsAsyncOperation<OperationStatus>();
        }
        #endregion Sync Device


        /// <summary>
        /// This method creates the Header Information which will be used to Upload the file
        /// </summary>
        /// <param name="contentLength">content length</param>
        /// <param name="digest">content hash</param>
        /// <param name="_authTokenResponse">auth token response</param>
        /// <returns>A <see cref="IDictionary<String, String>"/>.</returns>

        #region GetHeaderAWSAuth
        private IDictionary<String, String> GetHeaderAWSAuth(string contentLength, string digest, AuthTokenResponseClass _authTokenResponse)
        {
            IDictionary<String, String> _header = null;
            try
            {
                _header = new Dictionary<String, String>();
                // The header names here are the ones listed in SignedHeaders, plus the token and
                // the Signature value.
                _header.Add(Convert.ToString(HttpRequestHeader.Authorization), _authTokenResponse.data.authorizationHeader);
                _header.Add("SignedHeaders", "content-length;host;x-amz-content-sha256;x-amz-date");
                _header.Add("Signature", GetSignatureAWSAuth(_authTokenResponse.data.authorizationHeader));
                // The Host header is fixed to the us-west-2 S3 endpoint, whatever bucket host
                // LOG_URL_KEY names.
                _header.Add(HttpRequestHeader.Host.ToString(), "s3-us-west-2.amazonaws.com");
                _header.Add("x-amz-security-token", _authTokenResponse.data.securityToken);
                _header.Add("x-amz-content-sha256", digest);
                _header.Add("x-amz-date", _authTokenResponse.data.date);
                _header.Add(HttpRequestHeader.ContentLength.ToString(), contentLength.ToString());
            }
            catch (Exception ex)
            {
                Logger.Logs.WriteLine((Int32)Logger.PriorityEnum.HIGH, " Exception found in GetHeaderAWSAuth() : " + ex.Message);
            }
            // Returns null when building the headers throws, for example when the auth response
            // data is null.
            return _header;
        }

        private string GetSignatureAWSAuth(string authorization)
        {
            String _signatureToken = string.Empty;

            try
            {
                // Takes everything after the last "Signature=". For example, "AWS4-HMAC-SHA256
                // Credential=x, Signature=ab12" yields "ab12".
                var signatureTokenPositionStart = authorization.LastIndexOf(_signature);
                var endIndex = authorization.Length;

                _signatureToken = authorization.Substring(signatureTokenPositionStart + _signature.Length, endIndex - (signatureTokenPositionStart + _signature.Length));
            }
            catch (Exception ex)
            {
                // On any failure, the error is logged and an empty string is returned.
                Logger.Logs.WriteLine((Int32)Logger.PriorityEnum.HIGH, " Exception found in GetHeaderAWSAuth() : " + ex.Message);
            }
            return _signatureToken;
        }
        #endregion GetHeaderAWSAuth

       
    }
}
