/*
 * Sends or stores telemetry events in one shared way. Each subclass supplies the field values
 * through abstract properties. The base class either uploads them through EventUploadManager or
 * saves them as an Events row through DatabaseController. LiveReport picks between the two from
 * the live reporting and sync settings, and SendEvent falls back to RecordEvent when sync is off,
 * the upload is refused or anything throws. The public condition flag is shared state: subclasses
 * may clear it while their eventData getter runs, and both paths read eventData before testing the
 * flag, so clearing it then skips the upload and the insert.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenneTor.Database;
using FenneTor.Http;
using FenneTor.Util;
using Logger;

namespace FenneTor.Dto.Event
{
    /// <summary>
    /// Subclasses only supply values, and each getter is read afresh on every send or record, so
    /// computed values such as timestamps and measurements are taken again each time.
    /// </summary>
    internal abstract class EventInterface
    {
        public abstract string eventName { get; }
        public abstract string eventData { get; }
        public abstract string timeStamp { get; }
        public abstract string packageName { get; }
        public abstract string pid { get; }
        public abstract string eventType { get; }
        public abstract string logUrl { get; }
        public abstract string message { get; }
        public abstract string appVersion { get; }

        /// <summary>
        /// Every subclass inherits this one, which asks DeviceDetails on each read; SendEvent and
        /// RecordEvent call DeviceDetails.GetSoftwareVersion directly rather than reading this
        /// property.
        /// </summary>
        public string swBuildVersion
        {
            get { return DeviceDetails.GetSoftwareVersion(); }
        }

        /// <summary>
        /// Uploads the event when syncing is enabled; when syncing is disabled, the upload is
        /// refused or any step throws, the event is stored locally instead.
        /// </summary>
        public async Task SendEvent()
        {
            EventDataRequestClass request = null;
            try
            {
                AppSettingsManager settings = new AppSettingsManager();
                if (settings.GetSyncStatus())
                {
                    request = new EventDataRequestClass();
                    // eventData must be read before the condition test, because subclass getters
                    // may clear condition while building the data and the test below has to see
                    // that change.
                    request.eventData = eventData;
                    // When condition is false the event is neither uploaded nor recorded locally,
                    // and the method simply returns.
                    if (condition)
                    {
                        request.eventName = eventName;
                        request.appVersion = appVersion;
                        request.logFile = logUrl;
                        request.message = message;
                        request.packageName = packageName;
                        // Build and OS versions come from the device at send time, not from the
                        // event.
                        request.swBuildVersion = DeviceDetails.GetSoftwareVersion();
                        request.osVersion = DeviceDetails.GetOsVersion();
                        if (!string.IsNullOrEmpty(Convert.ToString(request.timeStamp)))
                        {
                            request.timeStamp = Commons.getCurrentEpochTime().ToString();
                        }
                        else
                        {
                            request.timeStamp = timeStamp;
                        }
                        EventUploadManager uploadManager = new EventUploadManager();
                        bool sent = await uploadManager.SendEvent(request);
                        if (sent)
                        {
                            Commons.SetApplicationCrashCount(sent, request);
                        }
                        else
                        {
                            // An upload the server refused is kept locally, as a failed one is.
                            await RecordEvent();
                        }
                    }
                }
                else
                {
                    // eventData is evaluated here for the log and again inside RecordEvent, so
                    // computed values in the log and in the stored row may differ.
                    Logs.WriteLine(PriorityEnum.Info.GetHashCode(), "[SendEvent]" + AppConstants.DA_SYNC_DISABLED_MESSAGE + " " + eventName + " " + eventData + " " + logUrl);
                    await RecordEvent();
                }
            }
            catch (Exception ex)
            {
                // Any exception from reading settings, building the request or uploading lands
                // here, and the event is recorded locally instead; RecordEvent catches its own
                // exceptions.
                Logs.WriteLine(PriorityEnum.Info.GetHashCode(), "[SendEvent] " + ex);
                await RecordEvent();
            }
        }

        /// <summary>
        /// Uploads only when both live reporting and sync are enabled; otherwise the event goes
        /// straight to the database with no upload attempt, and SendEvent then checks sync status
        /// again itself.
        /// </summary>
        public async Task LiveReport()
        {
            AppSettingsManager settings = new AppSettingsManager();
            if (settings.GetLiveReportingStatus() && settings.GetSyncStatus())
            {
                await SendEvent();
            }
            else
            {
                await RecordEvent();
            }
        }

        /// <summary>
        /// Wraps the event in a one-item list for InsertEventsAsync; failures are logged with the
        /// exception message and swallowed, so callers cannot tell whether the row was written.
        /// </summary>
        public async Task RecordEvent()
        {
            try
            {
                Events dbEvent = new Events();
                dbEvent.eventName = eventName;
                dbEvent.eventData = eventData;
                dbEvent.appVersion = appVersion;
                dbEvent.logUrl = logUrl;
                dbEvent.message = message;
                dbEvent.packageName = packageName;
                dbEvent.swBuildVersion = DeviceDetails.GetSoftwareVersion();
                dbEvent.osVersion = DeviceDetails.GetOsVersion();
                if (!string.IsNullOrEmpty(dbEvent.timeStamp))
                {
                    dbEvent.timeStamp = Commons.getCurrentEpochTime().ToString();
                }
                else
                {
                    dbEvent.timeStamp = timeStamp;
                }
                List<Events> events = new List<Events>();
                events.Add(dbEvent);
                // condition is tested only after eventData was read above, so an event whose
                // subclass flagged its data as unusable is logged but not stored.
                if (condition)
                {
                    await new DatabaseController().InsertEventsAsync(events);
                    Logs.WriteLine(PriorityEnum.Info.GetHashCode(), "DB Insert=> " + dbEvent.eventName + " " + dbEvent.eventData + " " + dbEvent.logUrl);
                }
                else
                {
                    Logs.WriteLine(PriorityEnum.Info.GetHashCode(), "DATA : " + dbEvent.eventName + "__" + dbEvent.eventData + "__" + dbEvent.logUrl);
                }
            }
            catch (Exception ex)
            {
                Logs.WriteLine(PriorityEnum.Info.GetHashCode(), "Error found in EventInterface.RecordEvent() : " + ex.Message);
            }
        }

        /// <summary>
        /// Starts true; subclass eventData getters set it to false to mark a measurement unusable,
        /// and that value then governs both the send and the record path on the same instance.
        /// </summary>
        public bool condition = true;
    }
}
