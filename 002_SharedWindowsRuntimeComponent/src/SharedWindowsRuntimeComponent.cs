/*
 * Sends analytics events from this Windows Runtime component to another app's app service, and
 * measures the current process's CPU time. RecordSharedData and RecordSharedDataAsync follow one
 * path. CheckNullValue gates the model, and an AppServiceConnection is opened to the fixed service
 * name and package family. For RAM, CPU and network events, EventData is replaced by freshly
 * measured values, and then a ValueSet with the event fields plus app, device and time details is
 * sent. Each step is logged through WriteLog, which writes only while the static logEnabled flag
 * is set.
 */
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.System.Diagnostics;
using Windows.ApplicationModel.AppService;
using System;
using Windows.Storage;

using Logger;
using Newtonsoft.Json;

namespace SharedWindowsRuntimeComponent
{
    /// <summary>
    /// Every working member is static; the one instance member is the constructor, which resets the
    /// shared log flag.
    /// </summary>
    public sealed class SharedDataRecorder
    {
        /// <summary>
        /// Package family name of the app that hosts the target service; paired with
        /// appServiceName, it picks the endpoint that both record methods open.
        /// </summary>
        const string packageFamilyName = "PACKAGE_FAMILY_NAME_PLACEHOLDER";
        /// <summary>
        /// Name of the app service the connection asks for; if the target package does not offer
        /// it, OpenAsync returns a non-Success status and nothing is sent.
        /// </summary>
        const string appServiceName = "hp.da.analytics";
        /// <summary>
        /// Static and shared by all callers, so EnableLog or the constructor changes logging for
        /// every later call in the process.
        /// </summary>
        public static bool logEnabled { get; set; }
        /// <summary>
        /// Constructing any instance turns logging off for the whole process, undoing an earlier
        /// EnableLog(true).
        /// </summary>
        public SharedDataRecorder()
        {
            logEnabled = false;
        }
        /// <summary>
        /// Method is used to Log Enable or disable
        /// </summary>
        /// <param name="flag">Enables or disables log</param>
        public static void EnableLog(bool flag)
        {
            logEnabled = flag;
            // Also stores the choice under "Is_Create_LogFile" in the app's local settings; this
            // class never reads that key back, so logEnabled starts false in each process until
            // EnableLog runs.
            ApplicationData.Current.LocalSettings.Values["Is_Create_LogFile"] = flag;
        }

        private static void WriteLog(int priority, string message)
        {
            // Single gate for every log line in this class; the priority is passed to
            // Logs.WriteLine unchanged.
            if (logEnabled)
            {
                Logs.WriteLine(priority, message);
            }

        }
        /// <summary>      
        /// Method is used to Record Shared Data from shared component
        /// </summary>  
        /// <param name="sharedData">SharedDataModel object with data for the analytics app</param>
        public static void RecordSharedData(SharedDataModel sharedData)
        {
            // Validation runs on the caller's thread before the background work starts, and
            // invalid models are dropped without a log entry. CheckNullValue reads EventName
            // directly, so a null model throws here rather than inside the task.
            if (CheckNullValue(sharedData))
            {
                // Fire-and-forget: the task is neither returned nor awaited, so the caller gets no
                // completion signal, and failures inside end only as log lines from the catch
                // below.
                Task.Run(async () =>
                  {
                      // Declared outside the try so finally can dispose it even when OpenAsync or
                      // the send throws.
                      AppServiceConnection connection = null;

                      try
                      {
                          connection = new AppServiceConnection();
                          connection.AppServiceName = appServiceName;
                          connection.PackageFamilyName = packageFamilyName;

                          // The connection is opened before any measurement, so RAM, CPU and
                          // network data are gathered only when the service side has been reached.
                          var connectionStatus = await connection.OpenAsync();
                          if (connectionStatus == AppServiceConnectionStatus.Success)
                          {
                              WriteLog(PriorityEnum.Medium.GetHashCode(), "In SharedDataModel Class in AppConnect Method response status is Success");
                          }

                          string eventData;
                          // The four named failure statuses are logged and end the task without
                          // sending; Success and any status not named here fall to default, where
                          // the message is built and sent.
                          switch (connectionStatus)
                          {
                              case AppServiceConnectionStatus.AppNotInstalled:
                                  WriteLog(PriorityEnum.Medium.GetHashCode(), "In SharedDataModel Class in AppConnect Method response status is AppServiceConnectionStatus.AppNotInstalled");

                                  break;
                              case AppServiceConnectionStatus.AppUnavailable:
                                  WriteLog(PriorityEnum.Medium.GetHashCode(), "In SharedDataModel Class in AppConnect Method response status is AppServiceConnectionStatus.AppUnavailable");

                                  break;
                              case AppServiceConnectionStatus.AppServiceUnavailable:
                                  WriteLog(PriorityEnum.Medium.GetHashCode(), "In SharedDataModel Class in AppConnect Method response status is AppServiceConnectionStatus.AppServiceUnavailable");

                                  break;
                              case AppServiceConnectionStatus.Unknown:
                                  WriteLog(PriorityEnum.Medium.GetHashCode(), "In SharedDataModel Class in AppConnect Method response status is AppServiceConnectionStatus.Unknown");
                                  break;
                              default:
                                  // Keeps the caller's original EventData, because the switch
                                  // below may overwrite it and the network case needs the original
                                  // as input.
                                  eventData = sharedData.EventData;

                                  // For the three usage events, the measured value is written back
                                  // into the caller's model, so that object holds it afterwards;
                                  // other event names send EventData as given.
                                  switch (sharedData.EventName)
                                  {
                                      case "APP_RAM_USAGE_EVENT":
                                          // The RAM result goes through Convert.ToString, so its
                                          // string form is what gets sent.
                                          sharedData.EventData = Convert.ToString((new AppRAMUsageManager()).GetRamMemoryEventData());
                                          break;
                                      case "APP_CPU_USAGE_EVENT":
                                          sharedData.EventData = (new AppCPUUsageManager()).GetJsonAppCpuUsage();
                                          break;
                                      case "APP_NETWORK_USAGE_EVENT":
                                          sharedData.EventData = await new AppNetworkUsageManager().GetAppNetworkJsonData(eventData);
                                          break;
                                      default:
                                          break;
                                  }



                                  var message = new ValueSet();


                                  message.Add("PackageName", await UtilitiesImpl.GetApplicationName());
                                  message.Add("EventData", sharedData.EventData);
                                  message.Add("EventName", sharedData.EventName);
                                  // The timestamp is taken when the message is built, not when the
                                  // event happened, and it is sent as a string.
                                  message.Add("TimeStamp", UtilitiesImpl.GetCurrentEpochTime().ToString());
                                  message.Add("SwBuildVersion", UtilitiesImpl.GetDeviceVersion());
                                  message.Add("ProcessId", sharedData.ProcessId);
                                  message.Add("EventType", sharedData.EventType);
                                  // Only log-report events with a non-empty LogUrl are rewritten;
                                  // every other case sends LogUrl as given, null included.
                                  if (string.Equals(sharedData.EventName, "COMPONENT_LOG_REPORT") && !String.IsNullOrEmpty(sharedData.LogUrl))
                                  {
                                      string strFilename = sharedData.LogUrl;
                                      Int32 strLength = strFilename.Length;
                                      // Example: for C:\logs\  app.log, cntr is the index of the
                                      // last backslash, the name "  app.log" is trimmed to
                                      // "app.log", and C:\logs\app.log is sent. Only spaces
                                      // directly after that backslash are removed. With no
                                      // backslash, cntr is -1, Substring(0, -1) throws, and the
                                      // catch logs it, so nothing is sent.
                                      Int32 cntr = strFilename.LastIndexOf("\\");
                                      strFilename = strFilename.Substring(cntr + 1, strLength - cntr - 1);
                                      strFilename = strFilename.TrimStart(' ');
                                      string strLogUrl = sharedData.LogUrl.Substring(0, cntr) + "\\" + strFilename;
                                      message.Add("LogUrl", strLogUrl);
                                  }
                                  else
                                  {
                                      message.Add("LogUrl", sharedData.LogUrl);
                                  }
                                  message.Add("Message", sharedData.Message);
                                  message.Add("AppVersion", UtilitiesImpl.GetAppVersion());

                                  // Awaits the service's reply; the connection stays open until
                                  // finally disposes it after this single exchange.
                                  var response = await connection.SendMessageAsync(message);

                                  // A reply is treated as a result only when its status is Success
                                  // and it carries a "result" key; Success without that key skips
                                  // both branches and writes no log line.
                                  if (response.Status == AppServiceResponseStatus.Success && response.Message.ContainsKey("result"))
                                  {

                                      string resultText = Convert.ToString(response.Message["result"]);
                                      if (!string.IsNullOrEmpty(resultText))
                                      {
                                          WriteLog(PriorityEnum.Medium.GetHashCode(), "In SharedDataModel Class in AppConnect Method resultText : " + resultText);
                                      }
                                      else
                                      {
                                          WriteLog(PriorityEnum.Medium.GetHashCode(), "In SharedDataModel Class in AppConnect Method Error Message :: App Servbice Doesn't respond");
                                          // An empty or null result ends the task early; finally
                                          // still disposes the connection.
                                          return;
                                      }
                                  }
                                  // Every status but Success is logged here.
                                  switch (response.Status)
                                  {
                                      // Only these three statuses are logged; Success and any
                                      // other status pass without a line.
                                      case AppServiceResponseStatus.Failure:
                                          WriteLog(PriorityEnum.Medium.GetHashCode(), "In SharedDataModel Class in AppConnect Method response status is Failure");

                                          break;
                                      case AppServiceResponseStatus.ResourceLimitsExceeded:
                                          WriteLog(PriorityEnum.Medium.GetHashCode(), "In SharedDataModel Class in AppConnect Method response status is ResourceLimitsExceeded");

                                          break;
                                      case AppServiceResponseStatus.Unknown:
                                          WriteLog(PriorityEnum.Medium.GetHashCode(), "In SharedDataModel Class in AppConnect Method response status is Unknown");

                                          break;
                                  }
                                  // Leaves the outer connection-status switch; nothing runs after
                                  // it except finally.
                                  break;
                          }
                      }
                      catch (Exception ex)
                      {
                          // One handler for failures in opening, measuring, building and sending.
                          // They are logged at High priority and not rethrown, so callers never
                          // see them.
                          WriteLog(PriorityEnum.High.GetHashCode(), "Exception in AppConnect : " + ex.InnerException + "  Message :" + ex.Message);
                      }
                      finally
                      {
                          // The connection is null here only when the AppServiceConnection
                          // constructor itself threw.
                          connection?.Dispose();
                      }
                  });
            }
        }

        /// <summary>
        /// AppConnect method to send Async Data from one App to another App
        /// </summary>
        /// <param name="sharedData">SharedDataModel object contains Data to be Log</param>
        /// <returns>IAsyncAction object containing result of connect functionality</returns>
        /// <remarks>As background task is returning void,Task should be return as IAsyncAction</remarks>
        public static IAsyncAction RecordSharedDataAsync(SharedDataModel sharedData)
        {
            // Same flow as RecordSharedData, but the task is wrapped as IAsyncAction so Windows
            // Runtime callers can await completion, since a component's public members cannot
            // expose Task.
            return Task.Run(async () =>
            {
                // Validation runs inside the task here. An invalid model completes the action at
                // once without a log entry, while a null model throws outside the try and faults
                // the returned action.
                if (!CheckNullValue(sharedData))
                {
                    return;
                }

                AppServiceConnection connection = null;

                try
                {
                    connection = new AppServiceConnection();
                    connection.AppServiceName = appServiceName;
                    connection.PackageFamilyName = packageFamilyName;

                    var connectionStatus = await connection.OpenAsync();
                    if (connectionStatus == AppServiceConnectionStatus.Success)
                    {
                        WriteLog(PriorityEnum.Medium.GetHashCode(), "In SharedDataModel Class in AppConnect Method response status is Success");
                    }

                    string eventData;
                    // Same rule as the fire-and-forget path: only Success and statuses not named
                    // below go on to build and send the message.
                    switch (connectionStatus)
                    {
                        case AppServiceConnectionStatus.AppNotInstalled:
                            WriteLog(PriorityEnum.Medium.GetHashCode(), "In SharedDataModel Class in AppConnect Method response status is AppServiceConnectionStatus.AppNotInstalled");

                            break;
                        case AppServiceConnectionStatus.AppUnavailable:
                            WriteLog(PriorityEnum.Medium.GetHashCode(), "In SharedDataModel Class in AppConnect Method response status is AppServiceConnectionStatus.AppUnavailable");

                            break;
                        case AppServiceConnectionStatus.AppServiceUnavailable:
                            WriteLog(PriorityEnum.Medium.GetHashCode(), "In SharedDataModel Class in AppConnect Method response status is AppServiceConnectionStatus.AppServiceUnavailable");

                            break;
                        case AppServiceConnectionStatus.Unknown:
                            WriteLog(PriorityEnum.Medium.GetHashCode(), "In SharedDataModel Class in AppConnect Method response status is AppServiceConnectionStatus.Unknown");
                            break;
                        default:
                            // Saved before the switch below can overwrite sharedData.EventData,
                            // because the network event measures from the caller's original value.
                            eventData = sharedData.EventData;

                            switch (sharedData.EventName)
                            {
                                case "APP_RAM_USAGE_EVENT":
                                    sharedData.EventData = Convert.ToString((new AppRAMUsageManager()).GetRamMemoryEventData());
                                    break;
                                case "APP_CPU_USAGE_EVENT":
                                    sharedData.EventData = (new AppCPUUsageManager()).GetJsonAppCpuUsage();
                                    break;
                                case "APP_NETWORK_USAGE_EVENT":
                                    // The measured value is written back into the caller's model,
                                    // as in the other path.
                                    sharedData.EventData = await new AppNetworkUsageManager().GetAppNetworkJsonData(eventData);
                                    break;
                                default:
                                    break;
                            }



                            var message = new ValueSet();


                            message.Add("PackageName", await UtilitiesImpl.GetApplicationName());
                            message.Add("EventData", sharedData.EventData);
                            message.Add("EventName", sharedData.EventName);
                            message.Add("TimeStamp", UtilitiesImpl.GetCurrentEpochTime().ToString());
                            message.Add("SwBuildVersion", UtilitiesImpl.GetDeviceVersion());
                            message.Add("ProcessId", sharedData.ProcessId);
                            message.Add("EventType", sharedData.EventType);
                            if (string.Equals(sharedData.EventName, "COMPONENT_LOG_REPORT") && !String.IsNullOrEmpty(sharedData.LogUrl))
                            {
                                string strFilename = sharedData.LogUrl;
                                Int32 strLength = strFilename.Length;
                                // Same file-name cleanup as above: spaces after the last backslash
                                // are trimmed, and a LogUrl without a backslash throws into the
                                // catch.
                                Int32 cntr = strFilename.LastIndexOf("\\");
                                strFilename = strFilename.Substring(cntr + 1, strLength - cntr - 1);
                                strFilename = strFilename.TrimStart(' ');
                                string strLogUrl = sharedData.LogUrl.Substring(0, cntr) + "\\" + strFilename;
                                message.Add("LogUrl", strLogUrl);
                            }
                            else
                            {
                                message.Add("LogUrl", sharedData.LogUrl);
                            }
                            message.Add("Message", sharedData.Message);
                            message.Add("AppVersion", UtilitiesImpl.GetAppVersion());

                            var response = await connection.SendMessageAsync(message);

                            if (response.Status == AppServiceResponseStatus.Success && response.Message.ContainsKey("result"))
                            {

                                string resultText = Convert.ToString(response.Message["result"]);
                                if (!string.IsNullOrEmpty(resultText))
                                {
                                    WriteLog(PriorityEnum.Medium.GetHashCode(), "In SharedDataModel Class in AppConnect Method resultText : " + resultText);
                                }
                                else
                                {
                                    WriteLog(PriorityEnum.Medium.GetHashCode(), "In SharedDataModel Class in AppConnect Method Error Message :: App Servbice Doesn't respond");
                                    // Early exit on an empty result; the action still completes
                                    // without error, and the connection is disposed.
                                    return;
                                }
                            }
                            // Every status but Success is logged here.
                            switch (response.Status)
                            {
                                case AppServiceResponseStatus.Failure:
                                    WriteLog(PriorityEnum.Medium.GetHashCode(), "In SharedDataModel Class in AppConnect Method response status is Failure");

                                    break;
                                case AppServiceResponseStatus.ResourceLimitsExceeded:
                                    WriteLog(PriorityEnum.Medium.GetHashCode(), "In SharedDataModel Class in AppConnect Method response status is ResourceLimitsExceeded");

                                    break;
                                case AppServiceResponseStatus.Unknown:
                                    WriteLog(PriorityEnum.Medium.GetHashCode(), "In SharedDataModel Class in AppConnect Method response status is Unknown");

                                    break;
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed, so the returned action completes normally
                    // even when nothing was sent.
                    WriteLog(PriorityEnum.High.GetHashCode(), "Exception in AppConnect : " + ex.InnerException + "  Message :" + ex.Message);
                }
                finally
                {
                    connection?.Dispose();
                }
            }).AsAsyncAction();
        }
        /// <summary>
        /// Check whether sharedData Object contains EventName And message/Eventdata values
        /// </summary>
        /// <param name="objSharedDataModel">sharedData Object</param>
        /// <returns>Boolean Value depend on null values check</returns>
        private static bool CheckNullValue(SharedDataModel objSharedDataModel)
        {
            // EventName is always required. Example: "APP_CPU_USAGE_EVENT" with empty EventData
            // passes because the data is measured later, while "APP_NETWORK_USAGE_EVENT" with
            // empty EventData fails because that event uses it as input.
            if (string.IsNullOrEmpty(objSharedDataModel.EventName))
            {
                return false;
            }
            else if (string.IsNullOrEmpty(objSharedDataModel.EventData))
            {
                // APP_LAUNCH_EVENT may also omit EventData; no case fills it in, so it is sent
                // empty or null.
                if (objSharedDataModel.EventName == "APP_RAM_USAGE_EVENT" || objSharedDataModel.EventName == "APP_CPU_USAGE_EVENT" || objSharedDataModel.EventName == "APP_LAUNCH_EVENT")
                {
                    return true;
                }
                return false;
            }
            return true;
        }

    }

    /// <summary>
    /// Reports the CPU time the current process has used so far; each call takes fresh readings, so
    /// the values are running totals, not a rate.
    /// </summary>
    public sealed class AppCPUUsageManager
    {
        /// <summary>
        /// Get Kenel time and User time of application
        /// </summary>
        /// <returns></returns>
        public AppCpuUsageModel GetAppCPUUsage()
        {
            var currentProcessDiagnosticInfo = ProcessDiagnosticInfo.GetForCurrentProcess();
            var appCpuUsageData = new AppCpuUsageModel();

            // GetReport is called once per field, so user and kernel time come from two separate
            // snapshots taken moments apart.
            appCpuUsageData.UserTime = currentProcessDiagnosticInfo.CpuUsage.GetReport().UserTime;
            appCpuUsageData.KernelTime = currentProcessDiagnosticInfo.CpuUsage.GetReport().KernelTime;

            return appCpuUsageData;
        }

        /// <summary>
        /// Convert time span object to millisecond
        /// </summary>
        /// <param name="_timeSpan"></param>
        /// <returns></returns>
        public long ConvertTimeSpanToMilliSecond(TimeSpan _timeSpan)
        {
            // All terms are summed in int and widened to long only on return. Example: 1 min 2.5 s
            // gives 60,000 + 2,000 + 500 = 62,500. From Days = 25 the days term alone,
            // 2,160,000,000, exceeds int range and wraps in the default unchecked context.
            // Sub-millisecond parts are dropped.
            return _timeSpan.Days * 24 * 60 * 60 * 1000 +
                                _timeSpan.Hours * 60 * 60 * 1000 +
                                _timeSpan.Minutes * 60 * 1000 +
                                _timeSpan.Seconds * 1000 +
                                _timeSpan.Milliseconds;
        }
        /// <summary>
        /// Convert User Time and Kernel Time to Json string format
        /// </summary>
        /// <returns></returns>
        public string GetJsonAppCpuUsage()
        {
            var cpuUsage = GetAppCPUUsage();
            var cpuUsageObject = new AppJsonCpuUsageModel();

            // Both fields hold whole milliseconds converted from the two TimeSpans read in
            // GetAppCPUUsage.
            cpuUsageObject.kernelTime = ConvertTimeSpanToMilliSecond(cpuUsage.KernelTime);
            cpuUsageObject.userTime = ConvertTimeSpanToMilliSecond(cpuUsage.UserTime);

            // Serialized with default Newtonsoft.Json settings; this string becomes EventData for
            // APP_CPU_USAGE_EVENT in both record methods.
            return JsonConvert.SerializeObject(cpuUsageObject);
        }
    }
}
