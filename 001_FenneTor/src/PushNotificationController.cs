/*
 * Keeps a push notification channel open for the app and acts on what arrives on it. OpenChannel
 * creates a channel on a worker task, attaches Channel_PushNotificationReceived and stores the
 * channel URI along with the time it was set. It skips this when the stored time is recent and the
 * call is not for device registration. Raw notifications whose content parses as XML with text
 * start BackgroundTaskController.ProcessJobs; for other types, default handling is cancelled and
 * nothing else follows.
 */
using System;
using Windows.Foundation;
using System.Threading.Tasks;
using Windows.Networking.PushNotifications;
using Logger;
using Windows.Storage;
using FenneTor.Dto;
using FenneTor.Util;
using Windows.System.Profile;
using Windows.Data.Xml.Dom;
using Windows.ApplicationModel.Background;
using Newtonsoft.Json;


namespace FenneTor
{
    public sealed class PushNotificationController
    {
        /// <summary>
        /// Sets up and opens a new channel with a push notification server.
        /// </summary>
        public IAsyncAction OpenChannel(bool isDeviceRegistrationCall)
        {
            // Task.Run moves the work off the caller's thread, and AsAsyncAction exposes the task
            // as an IAsyncAction.
            return Task.Run(async () =>
            {
                
                try
                {
                    var localSettingsValues = ApplicationData.Current.LocalSettings.Values;
                    var localSettingsKey = AppConstants.PUSH_NOTIFICATION_CHANNEL_URI_UPDATE_TIME;
                    
                    // A stored update time means a channel was set up before; without one, the
                    // else branch always tries to create a channel.
                    if (!string.IsNullOrEmpty(Convert.ToString(localSettingsValues[localSettingsKey])))
                    {
                        // Skips the refresh when this is not a registration call and
                        // Commons.LastNetowrkDataUpdate for the stored time is below
                        // PUSH_NOTIFICATION_UPDATE_TIME_2_DAYS; a registration call always
                        // refreshes.
                        if (!(isDeviceRegistrationCall) && (Commons.LastNetowrkDataUpdate(Convert.ToString(localSettingsValues[localSettingsKey])) <
                        AppConstants.PUSH_NOTIFICATION_UPDATE_TIME_2_DAYS))
                        {

                        }
                        else
                        {
                            PushNotificationChannel channel = await PushNotificationChannelManager.CreatePushNotificationChannelForApplicationAsync();
                            if (channel != null)
                            {
                                // The handler is attached to each created channel, so
                                // notifications that arrive while the app runs reach it.
                                channel.PushNotificationReceived += Channel_PushNotificationReceived;


                                string channelUri = channel.Uri;
                                if (!string.IsNullOrEmpty(channelUri))
                                {
                                    Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, "PushNotificationUri: " + channelUri);
                                    ApplicationData.Current.LocalSettings.Values[AppConstants.PUSH_NOTIFICATION_URI] = channelUri;
                                    // Stored as DateTime.Now text in the current culture's format;
                                    // the check above reads this value back on later calls.
                                    ApplicationData.Current.LocalSettings.Values[AppConstants.PUSH_NOTIFICATION_CHANNEL_URI_UPDATE_TIME] = Convert.ToString(DateTime.Now);
                                }
                            }
                            else
                            {
                                Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, "Not First time PushNotificationChannel is null");
                            }
                        }
                    }
                    else
                    {
                        PushNotificationChannel channel = await PushNotificationChannelManager.CreatePushNotificationChannelForApplicationAsync();
                        if (channel != null)
                        {
                            channel.PushNotificationReceived += Channel_PushNotificationReceived;
                            string channelUri = channel.Uri;
                            if (!string.IsNullOrEmpty(channelUri))
                            {
                                Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, "PushNotificationUri: " + channelUri);
                                ApplicationData.Current.LocalSettings.Values[AppConstants.PUSH_NOTIFICATION_URI] = channelUri;
                                try
                                {
                                    // A failure to record the time is logged and the stored URI is
                                    // kept, but with no stored time the next call takes this
                                    // first-time branch again.
                                    ApplicationData.Current.LocalSettings.Values[AppConstants.PUSH_NOTIFICATION_CHANNEL_URI_UPDATE_TIME] = Convert.ToString(DateTime.Now);
                                }
                                catch (Exception pne)
                                {
                                    Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "Exception in OnChannelCreationCompleted on First time Uri Generation ex: " + pne.Message);
                                }
                            }
                        }
                        else
                        {
                            Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, "At First time PushNotificationChannel is null");
                        }
                    }
                }
                catch (Exception exp)
                {
                    // Any failure, including a failed channel creation, is logged here, and the
                    // returned action still completes normally.
                    Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "Exception in PushNotificationController.OpenChannel() ex: " + exp.Message);
                }
            }).AsAsyncAction();
        }

        /// <summary>
        /// This is async void, so callers cannot await it; a raw notification's failures are
        /// logged here and do not reach whoever raised the event.
        /// </summary>
        public async void Channel_PushNotificationReceived(PushNotificationChannel sender, PushNotificationReceivedEventArgs args)
        {
            // Setting Cancel tells Windows to skip its default handling, so badge, tile and toast
            // notifications received while the app runs are not displayed.
            args.Cancel = true;
            Logs.WriteLine((int)Logger.PriorityEnum.DEBUG, "NotificationType: " + args.NotificationType);
            switch (args.NotificationType)
            {
                case PushNotificationType.Badge:
                    string badgeXml = args.BadgeNotification.Content.GetXml();
                    break;
                case PushNotificationType.Tile:
                    string tileXml = args.TileNotification.Content.GetXml();
                    break;
                case PushNotificationType.Toast:
                    string toastXml = args.ToastNotification.Content.GetXml();
                    break;
                case PushNotificationType.Raw:
                    // Raw content must be XML. LoadXml throws on any other text, which is caught
                    // and logged here, as a failure of the jobs is.
                    try
                    {
                        // Empty raw content, or XML with no text content, starts no jobs.
                        if (!string.IsNullOrEmpty(args.RawNotification.Content))
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            xmlDoc.LoadXml(args.RawNotification.Content);
                            if (!string.IsNullOrEmpty(xmlDoc.InnerText))
                            {
                                await BackgroundTaskController.ProcessJobs();
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        Logs.WriteLine((int)Logger.PriorityEnum.ERROR, "Exception in PushNotificationController.Channel_PushNotificationReceived() ex: " + exp.Message);
                    }
                    break;
            }
        }
    }
}
