/*
 * Wraps the HTTP calls the app makes to its own server and to cloud storage. It has PUT, POST and
 * GET helpers, and on top of them device registration, sync, job retrieval, auth-key refresh and
 * signed downloads. Each helper checks for a network, builds and disposes its own HttpClient per
 * call, and treats any status other than 200 as a DAException. DoPost, DoGet and DoGetFile let
 * that exception reach the caller, while DoPut and DoPutLogs only log it. The higher-level
 * operations run inside Task.Run, are exposed as WinRT IAsyncOperation values, and parse replies
 * with Windows.Data.Json through JsonFlattener. They share state through ApplicationData
 * LocalSettings: registration stores AUTH_ID, which GetAuthKeyToken and DownloadFileAWSAsync read,
 * and DoPutLogs writes a refreshed AUTH_KEY after a 401.
 */
using Windows.Data.Json;
using Windows.Networking.BackgroundTransfer;
using FenneTor.Database;
using FenneTor.Dto.FileUploader;
using FenneTor.JsonUtility;
using FenneTor.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.Foundation;

namespace FenneTor.Http
{
    internal class HttpHandler
    {
        private readonly TimeSpan Timeout = TimeSpan.FromMilliseconds(30 * 1000);

        /// <summary>
        /// Protected, so instances come only through a derived type; nothing is set here because
        /// every method creates its own client.
        /// </summary>
        protected HttpHandler()
        {
        }

        /// <summary>
        /// Put Call to Upload Log Files(Streaming)
        /// </summary>
        /// <param name="address"></param>
        /// <param name="file"></param>
        /// <param name="retry"></param>
        /// <param name="headers"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> DoPutLogs(string address, StorageFile file, int retry, IDictionary<string, string> headers)
        {
            // Streams a storage file as a PUT body with the caller's headers. It returns the
            // response, or null when the network is missing or anything throws, because every
            // exception is caught and logged below.
            HttpClient httpClient = null;

            HttpResponseMessage response = null;
            try
            {
                // check network
                if (Commons.IsNetworkPresent())
                {

                    // initialize debug/error log file writer instance
                    Logger.Logs.Instance();
                    // The settings store is read for the current AUTH_KEY and also receives a
                    // refreshed key after a 401.
                    var values = ApplicationData.Current.LocalSettings;

                    // Kept in an outer variable so the finally block can dispose it on every path.
                    // The file stream and content are disposed by their using declarations when
                    // this call returns, which is after any nested retry has finished.
                    httpClient = new HttpClient();
                    using Stream fileStream = await file.OpenStreamForReadAsync();
                    using StreamContent content = new StreamContent(fileStream);

                    var authKeyValue = values.Values[AppConstants.AUTH_KEY];

                    // Support customized header
                    foreach (var header in headers)
                    {
                        // Header names are compared case-sensitively, and only the exact key
                        // "Authorization" skips validation, since a signature-style value may fail
                        // Add's format checks. Add throws for invalid or content-level header
                        // names, and that exception ends in the generic catch, so the call returns
                        // null.
                        if (!header.Key.Equals("Authorization"))
                        {
                            httpClient.DefaultRequestHeaders.Add(Convert.ToString(header.Key), header.Value);
                        }
                         else
                         {
                             httpClient.DefaultRequestHeaders.TryAddWithoutValidation(Convert.ToString(header.Key), header.Value);
                         }
                    }

                    // Each recursive retry opens its own stream from the file, so every attempt
                    // sends the body from the start.
                    response = await httpClient.PutAsync(address, content);

                    // Called with retry 0, a 401 leads to a call with 1; a second 401 leads to a
                    // call with 2, whose 401 is returned as is. So at most three PUTs are sent.
                    if (response.StatusCode == HttpStatusCode.Unauthorized && retry < 2)
                    {
                        retry = retry + 1;
                        var valuesProps = values.Values;
                        var key = AppConstants.AUTH_KEY;
                        // GetAuthKeyToken returns a WinRT operation that is awaited directly; if
                        // it throws, the generic catch runs and this call returns null instead of
                        // the 401 response.
                        object value = await this.GetAuthKeyToken();
                        valuesProps[key] = value;
                        // The retry's answer is the one returned.
                        response = await this.DoPutLogs(address, file, retry, headers);
                    }
                    return response;
                }
                else
                {
                    // Code 1 marks a missing network; it is caught just below, so the caller only
                    // sees null.
                    throw new DAException(1, "Network Unavailable");
                }
            }
            catch (DAException ex)
            {
                // Logged and swallowed; execution falls through to the null return.
                Logger.Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "DAException in DoPutLogs ex: " + ex);
            }
            catch (Exception ex)
            {
                Logger.Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "Exception in DoPutLogs ex: " + ex);
            }
            finally
            {
                if (httpClient != null)
                {
                    httpClient.Dispose();
                }
            }
            // Reached only after one of the catch blocks ran.
            return null;
        }

        /// <summary>
        /// Logs the percentage of a background upload. BytesSent and TotalBytesToSend are unsigned
        /// integers, so the division truncates before the result becomes a double: 1500 of 4000
        /// bytes gives 150000 / 4000 = 37, not 37.5. While the total is 0 nothing is logged and the
        /// value stays at 100.
        /// </summary>
        private void UploadProgress(UploadOperation upload)
        {
            BackgroundUploadProgress progress = upload.Progress;
            double percentSent = 100;
            if (progress.TotalBytesToSend > 0)
            {
                percentSent = progress.BytesSent * 100 / progress.TotalBytesToSend;
                Logger.Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, "percentSent: " + percentSent);
            }
        }

        /// <summary>
        /// To send data content(Job status/Log/Events)
        /// </summary>
        /// <param name="address"></param>
        /// <param name="jsoncontent"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> DoPut(string address, string jsoncontent)
        {
            // Sends a JSON string as a UTF-8 PUT body. A non-200 status becomes a DAException that
            // is caught inside this method, so the caller still gets the non-OK response. Null
            // comes back only when the network is missing or the request itself throws.
            HttpClient httpClient = null;
            HttpResponseMessage response = null;
            try
            {
                if (Commons.IsNetworkPresent())
                {
                    httpClient = new HttpClient();

                    // Accept only states the preferred reply type; the body's type comes from the
                    // StringContent media type.
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    response = await httpClient.PutAsync(address, new StringContent(jsoncontent, Encoding.UTF8, "application/json"));
                    
                   
                    // Display the result.
                    DisplayTextResult(response);
                    // DisplayTextResult is async void and is not awaited, so it reads the body in
                    // the background while this check runs. Any status other than 200, including
                    // 201 or 204, counts as failure; 500 gets its own message and every other
                    // status shares one.
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        if (response.StatusCode == HttpStatusCode.InternalServerError)
                            throw new DAException(Convert.ToInt32(response.StatusCode), "Server Internal Error");
                        else
                            throw new DAException(Convert.ToInt32(response.StatusCode), "Unexception Error");

                    }
                }
                else
                {
                    throw new DAException(1, "Network Unavailable");
                }

            }
            catch (DAException ex)
            {
                // Not rethrown, so the response set above, OK or not, is what the method returns.
                Logger.Logs.WriteLine((int)Logger.PriorityEnum.ERROR, " DAException in DoPut " + ex);

            }
            catch (Exception ex)
            {
                Logger.Logs.WriteLine((int)Logger.PriorityEnum.ERROR, " Exception in DoPut " + ex);
            }
            finally
            {
                if (httpClient != null)
                {
                    httpClient.Dispose();
                }
            }

            return response;
        }

        /// <summary>
        /// Same request shape as DoPut, but with POST, and the address and full body are logged at
        /// debug level first. Unlike DoPut, both catch blocks rethrow. A normal return therefore
        /// always carries status 200, and every failure, including a missing network (code 1),
        /// reaches the caller as an exception.
        /// </summary>
        public async Task<HttpResponseMessage> DoPost(string address, string jsoncontent)
        {
            HttpClient httpClient = null;
            HttpResponseMessage response = null;
            try
            {
                if (Commons.IsNetworkPresent())
                {
                    Logger.Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, " address  " + address + "   jsoncontent " + jsoncontent);

                    httpClient = new HttpClient();

                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    response = await httpClient.PostAsync(address, new StringContent(jsoncontent, Encoding.UTF8, "application/json"));

                    // Display the result.                   
                    DisplayTextResult(response);
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        if (response.StatusCode == HttpStatusCode.InternalServerError)
                        {

                            throw new DAException(Convert.ToInt32(response.StatusCode), "Server Internal Error");
                        }
                        else
                        {
                            throw new DAException(Convert.ToInt32(response.StatusCode), "Unexception Error");
                        }
                    }
                }
                else
                {
                    throw new DAException(1, "Network Unavailable");
                }

            }
            catch (DAException ex)
            {

                // The message is logged first and the full exception with its stack trace next.
                Logger.Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "DAException in HttpHandler.DoPost ex: " + ex.Message);
                Logger.Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "DAException in HttpHandler.DoPost ex: " + ex);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
            catch (Exception ex)
            {
                Logger.Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "Exception in HttpHandler.DoPost ex: " + ex);
                throw;
            }
            finally
            {
                if (httpClient != null)
                {
                    httpClient.Dispose();
                }
            }

            // Only reached when the status was 200.
            return response;
        }


        /// <summary>
        /// To get data content
        /// </summary>
        /// <param name="address"></param>
        /// <param name="headers"></param>
        /// <param name="isJson"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> DoGetFile(string address, IDictionary<string, string> headers, bool isJson)
        {
            // GET with an optional JSON Accept header plus caller-supplied headers;
            // DownloadFileAWSAsync uses it to send signed storage headers. A non-200 status or
            // missing network is rethrown as DAException. Any other exception, such as a header
            // rejected by Add or a failed connection, is only logged, and the method then returns
            // null.
            HttpClient httpClient = null;
            HttpResponseMessage response = null;

            try
            {
                if (Commons.IsNetworkPresent())
                {
                    Logger.Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, "DoGet() address: " + address);

                    httpClient = new HttpClient();


                    // Downloads pass false, so no JSON Accept header is sent for binary content.
                    if (isJson)
                    {
                        httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    }


                    // Same split as in DoPutLogs. The "Authorization" key, which
                    // DownloadFileAWSAsync builds from the HttpRequestHeader enum name, goes in
                    // unvalidated; all other keys pass through Add's checks.
                    foreach (var header in headers)
                    {
                        if (!header.Key.Equals("Authorization"))
                        {
                            httpClient.DefaultRequestHeaders.Add(Convert.ToString(header.Key), header.Value);
                        }
                        else
                        {
                            httpClient.DefaultRequestHeaders.TryAddWithoutValidation(Convert.ToString(header.Key), header.Value);
                        }
                    }

                    response = await httpClient.GetAsync(address);

                    // Display the result.
                    DisplayTextResult(response);
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        if (response.StatusCode == HttpStatusCode.InternalServerError)
                        {
                            throw new DAException(Convert.ToInt32(response.StatusCode), "Server Internal Error");
                        }
                        else
                        {
                            throw new DAException(Convert.ToInt32(response.StatusCode), "Unexception Error");
                        }
                    }
                }
                else
                {
                    throw new DAException(1, "Network Unavailable");
                }
            }
            catch (DAException e)
            {
                Logger.Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "DAException in DoGet: " + e.Message);
                // Rethrown, so status failures and a missing network reach DownloadFileAWSAsync's
                // catch.
                throw;
            }
            catch (Exception e)
            {
                // Swallowed; the exception came before GetAsync completed, so response is still
                // null here.
                Logger.Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "Exception in DoGet: " + e.Message);
            }
            finally
            {
                if (httpClient != null)
                {
                    httpClient.Dispose();
                }
            }

            return response;
        }


        /// <summary>
        /// To download file from AWS
        /// </summary>
        /// <param name="urlParam"></param>
        /// <returns></returns>
        public IAsyncOperation<HttpResponseMessage> DownloadFileAWSAsync(object urlParam)
        {
            // Task.Run with AsAsyncOperation exposes the work as a WinRT IAsyncOperation. The
            // download has two steps: a POST asking the app server to sign the storage URL, then a
            // GET on that URL carrying the returned headers. Every exception is caught and logged,
            // including DoPost's for a non-200 reply and a missing field in the signing reply, so
            // the result is null on failure. Otherwise it is the GET response, whose body the
            // caller reads.
            return Task.Run(async () =>
            {
                HttpResponseMessage httpResponseMessage = null;
                try
                {

                    // Convert.ToString turns a null argument into an empty string, which then
                    // takes the "Url empty" branch.
                    var url = Convert.ToString(urlParam);
                    Logger.Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, $"[DownloadFileAWSAsync] Attempting download for {url}");
                    if (!string.IsNullOrEmpty(url))
                    {
                        // First, get an authentication token from the server.
                        DataRequestClass awsAuthorizationHelper = new DataRequestClass();
                        awsAuthorizationHelper.endPointURL = url;
                        // The signature is requested for a GET without a body, so length and hash
                        // are left empty.
                        awsAuthorizationHelper.contentLength = string.Empty;
                        awsAuthorizationHelper.contentHash = string.Empty;

                        AuthTokenRequestClass authHelperWrapper = new AuthTokenRequestClass();
                        authHelperWrapper.data = awsAuthorizationHelper;
                        var values = ApplicationData.Current.LocalSettings;
                        // AUTH_ID is the device key that RegistertheDevice stored from the
                        // server's reply.
                        authHelperWrapper.deviceAuthKey = Convert.ToString(values.Values[AppConstants.AUTH_ID]);
                        String data = JsonConvert.SerializeObject(authHelperWrapper);
                        // DoPost throws on a missing network or any non-200 reply, and the catch
                        // at the end of this method handles it.
                        var httpResponseMessageAWSAuthToken = await DoPost(Commons.getServerUrl() + AppConstants.AWS_AUTHKEY_URL, data);
                        if (httpResponseMessageAWSAuthToken.IsSuccessStatusCode)
                        {
                            Dictionary<string, IJsonValue> jsonObject = new Dictionary<string, IJsonValue>();
                            var httpResponseAWSAuthHelperContent = await httpResponseMessageAWSAuthToken.Content.ReadAsByteArrayAsync();
                            // The reply is decoded as UTF-8, parsed with Windows.Data.Json and
                            // handed to JsonFlattener to fill jsonObject. The three fields below
                            // are then looked up by name, and a missing one throws
                            // KeyNotFoundException into the catch.
                            JsonFlattener.ObjectToJson(JsonObject.Parse(Encoding.UTF8.GetString(httpResponseAWSAuthHelperContent, 0, httpResponseAWSAuthHelperContent.Length)), jsonObject);

                            // Authorize through AWS server to download content
                            AuthTokenResponseClass awsAuthorization = new AuthTokenResponseClass();
                            DataResponseClass downloadAwsAuthorization = new DataResponseClass();
                            downloadAwsAuthorization.date = Convert.ToString(jsonObject["date"].GetString());
                            downloadAwsAuthorization.authorizationHeader = Convert.ToString(jsonObject["authorizationHeader"].GetString());
                            downloadAwsAuthorization.securityToken = Convert.ToString(jsonObject["securityToken"].GetString());
                            awsAuthorization.data = downloadAwsAuthorization;
                            Dictionary<string, string> awsAuthHeaders = null;
                            var CONTENT_TYPE_TEXT_PLAIN = AppConstants.CONTENT_TYPE_TEXT_PLAIN;
                            awsAuthHeaders = new Dictionary<string, string>();
                            // Convert.ToString(HttpRequestHeader.Authorization) yields the enum
                            // name "Authorization", the exact key DoGetFile routes through
                            // TryAddWithoutValidation.
                            awsAuthHeaders.Add(Convert.ToString(HttpRequestHeader.Authorization), awsAuthorization.data.authorizationHeader);
                            awsAuthHeaders.Add("x-amz-security-token", awsAuthorization.data.securityToken);
                            awsAuthHeaders.Add("x-amz-date", awsAuthorization.data.date);
                            // The payload-hash header uses the app's constant for an empty body,
                            // matching a GET that sends none.
                            awsAuthHeaders.Add("x-amz-content-sha256", AppConstants.CHECKSUM_SHA256_OF_EMPTY_STRING);
                            // If DoGetFile returns null, reading StatusCode below throws and the
                            // catch makes the result null.
                            httpResponseMessage = await DoGetFile(url, awsAuthHeaders, false);
                            if (httpResponseMessage.StatusCode == HttpStatusCode.OK)
                            {
                                // This toast passes BuildQuality.Production, while the
                                // registration and sync toasts pass BuildQuality.Low.
                                Commons.ShowToastNotification(BuildQuality.Production, UiConstants.UI_DOWNLOADED_JOB_SUCCESSFULLY);

                                Logger.Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, $"[DownloadFileAWSAsync] Downloading done");
                            }
                            else
                            {
                                Logger.Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, $"[DownloadFileAWSAsync] Downloading Not completed");
                            }
                        }
                    }
                    else
                    {
                        Logger.Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, $"[DownloadFileAWSAsync] Url empty");
                    }
                }
                catch (Exception e)
                {
                    Logger.Logs.WriteLine((int)Logger.PriorityEnum.ERROR, e.Message);
                }

                // Null unless the signed GET returned.
                return httpResponseMessage;

            }).AsAsyncOperation();
        }

        /// <summary>
        /// Plain GET without custom headers and without logging the body. As in DoGetFile, a
        /// non-200 status or missing network escapes as DAException, while other exceptions are
        /// logged and leave the result null. GetJobsFromServer and GetAuthKeyToken read Content
        /// without a null check, so in that case the failure shows up in their own catch blocks.
        /// </summary>
        public async Task<HttpResponseMessage> DoGet(string address, bool isJson)
        {
            HttpClient httpClient = null;
            HttpResponseMessage response = null;

            try
            {
                if (Commons.IsNetworkPresent())
                {
                    Logger.Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, "DoGet() address: " + address);

                    httpClient = new HttpClient();


                    if (isJson)
                    {
                        httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    }

                    // No Content-Type or auth header is added; only the optional Accept header
                    // goes with the request.
                    response = await httpClient.GetAsync(address);

                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        if (response.StatusCode == HttpStatusCode.InternalServerError)
                        {
                            throw new DAException(Convert.ToInt32(response.StatusCode), "Server Internal Error");
                        }
                        else
                        {
                            throw new DAException(Convert.ToInt32(response.StatusCode), "Unexception Error");
                        }
                    }
                }
                else
                {
                    throw new DAException(1, "Network Unavailable");
                }
            }
            catch (DAException e)
            {

                Logger.Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "DAException in DoGet: " + e.Message);
                throw;
            }
            catch (Exception e)
            {

                Logger.Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "Exception in DoGet: " + e.Message);
            }
            finally
            {
                if (httpClient != null)
                {
                    httpClient.Dispose();
                }
            }

            return response;
        }
        
        /// <summary>
        /// show the result
        /// </summary>
        /// <param name="response"></param>
        private async void DisplayTextResult(HttpResponseMessage response)
        {
            // Async void, so callers cannot await it and continue before it finishes; every
            // exception is caught here. It logs the text from two characters past the first colon
            // up to the last double quote. For {"message":"ok"} the colon is at 10, so the start
            // is 12; the last quote is at 14, so count is 2 and "ok" is logged. When the body has
            // no quote, or its last quote sits before the start, count is negative. Substring then
            // throws ArgumentOutOfRangeException, which is logged with the still-empty value.
            var inputString = string.Empty;
            string value = string.Empty;
            try
            {
                inputString = await response.Content.ReadAsStringAsync();
                int count = inputString.LastIndexOf("\"") - (inputString.IndexOf(":") + 2);
                value = inputString.Substring((inputString.IndexOf(":") + 2), count);
                Logger.Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, " Response string: " + Convert.ToString(value));

            }
            catch (Exception e)
            {
                Logger.Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "value: " + value + "\n Exception in DisplayTextResult: " + e.Message);
            }
            return;
        }


        /// <summary>
        /// Registration call to cloud
        /// </summary>
        /// <param name="json"></param>
        /// <param name="daServerUrl"></param>
        /// <returns></returns>
        public IAsyncOperation<HttpStatusCode> RegistertheDevice(String json, String daServerUrl)
        {
            return Task<HttpStatusCode>.Run(async () =>
            {
                // NotImplemented is the result when no response object arrives.
                HttpStatusCode httpStatusCode = HttpStatusCode.NotImplemented;
                try
                {
                    var values = Windows.Storage.ApplicationData.Current.LocalSettings;
                    // DoPost throws on a missing network or any non-200 reply; the catch below
                    // logs it and rethrows, so the returned operation faults.
                    HttpResponseMessage response = await this.DoPost(daServerUrl + AppConstants.REGISTER_URL, json);

                    if (response != null)
                    {
                        httpStatusCode = response.StatusCode;
                        var httpResponseMessageContent = await response.Content.ReadAsByteArrayAsync();
                        IDictionary<string, IJsonValue> jsonObject = new Dictionary<string, IJsonValue>();

                        // The reply is parsed the same way as in DownloadFileAWSAsync, into a flat
                        // name-to-value dictionary.
                        JsonFlattener.ObjectToJson(JsonObject.Parse(Encoding.UTF8.GetString(httpResponseMessageContent, 0, httpResponseMessageContent.Length)), jsonObject);

                        //Get the device auth key from response.
                        values.Values[AppConstants.AUTH_ID] = jsonObject["deviceAuthKey"].GetString();

                        // AUTH_ID, stored just above, is what GetAuthKeyToken and
                        // DownloadFileAWSAsync later send to identify the device. A reply missing
                        // either key throws KeyNotFoundException before any toast, so the
                        // registration flag stays unset.
                        values.Values[AppConstants.LOG_URL_KEY] = jsonObject["logURL"].GetString();

                        if (httpStatusCode != HttpStatusCode.OK)
                        {
                            Commons.ShowToastNotification(BuildQuality.Low, "Device registration failed");
                        }
                        else
                        {
                            Commons.ShowToastNotification(BuildQuality.Low, "Device registered successfully");
                            // The registration flag is set only when the status is 200.
                            new AppSettingsManager().SetRegistrationStatus(true);
                        }

                    }
                    else
                    {
                        Commons.ShowToastNotification(BuildQuality.Low, "Device registration failed");
                    }

                }
                catch (DAException e)
                {

                    Logger.Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "DAException in HttpHandler.RegistertheDevice ex: " + e.Message);
                    throw;
                }
                catch (Exception e)
                {
                    Logger.Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "Exception in HttpHandler.RegistertheDevice ex: " + e.Message);
                    throw;
                }

                return httpStatusCode;

            }).AsAsyncOperation();
        }

        /// <summary>
        /// Device sync call to cloud
        /// </summary>
        /// <param name="json"></param>
        /// <param name="daServerUrl"></param>
        /// <returns></returns>
        public IAsyncOperation<HttpStatusCode> SyncDevice(String json, String daServerUrl)
        {
            // Posts device state to SYNC_URL and shows a toast with the outcome. There is no try
            // block, so any DoPost exception (missing network or non-200) faults the returned
            // operation and no toast is shown.
            return Task<HttpStatusCode>.Run(async () =>
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.NotImplemented;
                HttpResponseMessage response = await this.DoPost(daServerUrl + AppConstants.SYNC_URL, json);

                if (response != null)
                {
                    Logger.Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, "SyncDevice: " + response.StatusCode);
                    httpStatusCode = response.StatusCode;

                    if (httpStatusCode == HttpStatusCode.OK)
                    {
                        Commons.ShowToastNotification(BuildQuality.Low, "Device sync successfully");
                    }
                    else
                    {
                        Commons.ShowToastNotification(BuildQuality.Low, "Device sync failed");
                    }
                }
                else
                {
                    Commons.ShowToastNotification(BuildQuality.Low, "Device sync failed");
                }

                return httpStatusCode;

            }).AsAsyncOperation();
        }

        /// <summary>
        /// Get jobs from server
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public IAsyncOperation<List<Job>> GetJobsFromServer(String url)
        {
            return Task<List<Job>>.Run(async () =>
           {
               // Holds the jobs from the reply's top-level "data" array. The caller gets all of
               // them or an exception, because any parse error is rethrown and the partly filled
               // list is dropped.
               List<Job> jobs = new List<Job>();

               try
               {
                   Dictionary<string, IJsonValue> jsonObject = new Dictionary<string, IJsonValue>();
                   // DoGet throws for a non-200 status. A null result makes the Content read below
                   // throw, and that exception lands in the catch.
                   HttpResponseMessage response = await this.DoGet(url, true);
                   var contentArray = await response.Content.ReadAsByteArrayAsync();

                   JsonFlattener.ObjectToJson(JsonObject.Parse(Encoding.UTF8.GetString(contentArray, 0, contentArray.Length)), jsonObject);

                   // This will be the JSON data content element.
                   // Each job is read with the platform's own JSON objects, which Json.NET cannot build.
                   var jobsData = jsonObject["data"].GetArray().Select(job => job.GetObject()).ToList();
                   // Every element must be an object with string "status" and numeric "jobId" and
                   // "priority"; the GetNamed calls throw when a key is missing or has another
                   // type.
                   foreach (JsonObject jsonObj in jobsData)
                   {
                       Job jb = new Job();
                       jb.status = jsonObj.GetNamedString("status");
                       // GetNamedNumber returns a double and the cast truncates toward zero, so
                       // 7.9 becomes 7.
                       jb.jobId = (int)jsonObj.GetNamedNumber("jobId");
                       jb.priority = (int)jsonObj.GetNamedNumber("priority");

                       // "request" is required, and so are both command fields; a job lacking any
                       // of them aborts the whole list.
                       var request = jsonObj.GetNamedObject("request");
                       jb.commandSubType = request.GetNamedString("commandSubType");
                       jb.commandType = request.GetNamedString("commandType");

                       // Optional fields keep the Job defaults when the key is absent.
                       if (request.ContainsKey("filePath"))
                       {
                           jb.filePath = request.GetNamedString("filePath");
                       }
                       if (request.ContainsKey("fileName"))
                       {
                           jb.fileName = request.GetNamedString("fileName");
                       }
                       if (request.ContainsKey("featureName"))
                       {
                           jb.featureName = request.GetNamedString("featureName");
                       }
                       jobs.Add(jb);
                   }

               }
               catch (DAException e)
               {
                   Logger.Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "DAException in HttpHandler.GetJobsFromServer ex: " + e.Message);
                   throw;
               }
               catch (Exception e)
               {
                   Logger.Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "Exception in HttpHandler.GetJobsFromServer ex: " + e.Message);
                   throw;
               }

               return jobs;
           }).AsAsyncOperation();
        }

        /// <summary>
        /// Get Authentication Key to cloud
        /// </summary>
        /// <returns></returns>
        public IAsyncOperation<string> GetAuthKeyToken()
        {
            return Task.Run(async () =>

            {
                // Fetches a fresh storage key for this device. DoPutLogs calls it after a 401 and
                // saves the result under AUTH_KEY.
                string authKeyValue = string.Empty;
                try
                {
                    string serverURl = Commons.getServerUrl();
                    var values = Windows.Storage.ApplicationData.Current.LocalSettings;
                    // The URL is the server, the API path, "/" and AUTH_ID. If AUTH_ID was never
                    // stored, concatenating the null setting adds nothing and the URL ends in "/".
                    string url = serverURl + AppConstants.GET_STORAGE_AUTHKEY_API + "/" + values.Values[AppConstants.AUTH_ID];

                    Dictionary<string, IJsonValue> jsonObject = new Dictionary<string, IJsonValue>();
                    HttpResponseMessage response = await this.DoGet(url, true);
                    var httpResponseMessageJsonContent = await response.Content.ReadAsByteArrayAsync();
                    JsonFlattener.ObjectToJson(JsonObject.Parse(Encoding.UTF8.GetString(httpResponseMessageJsonContent, 0, httpResponseMessageJsonContent.Length)), jsonObject);
                    // The reply field has the same name as the AUTH_KEY setting it will be stored
                    // under.
                    var authValue = jsonObject[AppConstants.AUTH_KEY];
                    // IJsonValue.ToString gives JSON text, so a string value comes wrapped in
                    // double quotes; Replace strips them, turning "abc" into abc.
                    authKeyValue = authValue.ToString().Replace("\"", "");
                    jsonObject = null;
                }
                catch (DAException e)
                {
                    Logger.Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "DAException in HttpHandler.GetAuthKeyToken ex: " + e.Message);
                    // Rethrowing faults the operation; in DoPutLogs the generic catch then returns
                    // null.
                    throw;
                }
                catch (Exception e)
                {
                    Logger.Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "Exception in HttpHandler.GetAuthKeyToken ex: " + e.Message);
                    // Covers a missing key, a non-JSON body or a null DoGet result; each is logged
                    // and rethrown.
                    throw;
                }

                return authKeyValue;
            }).AsAsyncOperation();
        }
    }
}
