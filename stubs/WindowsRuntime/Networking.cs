// Stand-in for Windows.Networking.Connectivity: the connection profiles and their usage come from the
// stand-in device state (a WLAN with internet access unless set otherwise); a profile's own traffic,
// unless set, is the machine's network interfaces' counts; host names are the machine's addresses. The
// modem and SIM are the stand-in device's; push channels and uploads have no service behind them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Windows.Foundation;

namespace Windows.Networking.Connectivity
{
    public enum NetworkConnectivityLevel { None, LocalAccess, ConstrainedInternetAccess, InternetAccess }

    public enum DataUsageGranularity { PerMinute, PerHour, PerDay, Total }

    public struct NetworkUsageStates
    {
        public TriStates Roaming;
        public TriStates Shared;
    }

    public enum TriStates { DoNotCare, No, Yes }

    public static class NetworkInformation
    {
        public static IReadOnlyList<ConnectionProfile> GetConnectionProfiles() => DeviceState.Load().NetworkProfiles.Select(p => new ConnectionProfile(p)).ToList();

        /// <summary>The machine's own addresses, with the kind of interface each is on.</summary>
        public static IReadOnlyList<Windows.Networking.HostName> GetHostNames()
            => NetworkInterface.GetAllNetworkInterfaces().SelectMany(n => n.GetIPProperties().UnicastAddresses.Select(a => new Windows.Networking.HostName(a.Address.ToString(),
                new IPInformation(new NetworkAdapter(n.NetworkInterfaceType == NetworkInterfaceType.Loopback ? 24u : n.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ? 71u : 6u))))).ToList();

        /// <summary>The first profile with internet access, or null.</summary>
        public static ConnectionProfile GetInternetConnectionProfile()
            => GetConnectionProfiles().FirstOrDefault(p => p.GetNetworkConnectivityLevel() == NetworkConnectivityLevel.InternetAccess);
    }

    public sealed class ConnectionProfile
    {
        private readonly NetworkProfileState state;

        internal ConnectionProfile(NetworkProfileState state) { this.state = state; }

        public string ProfileName => state.ProfileName;
        public bool IsWlanConnectionProfile => state.Kind == "Wlan";
        public bool IsWwanConnectionProfile => state.Kind == "Wwan";
        public WwanConnectionProfileDetails WwanConnectionProfileDetails => IsWwanConnectionProfile ? new WwanConnectionProfileDetails(state.AccessPointName) : null;

        public NetworkConnectivityLevel GetNetworkConnectivityLevel() => Enum.Parse<NetworkConnectivityLevel>(state.Connectivity);

        /// <summary>
        /// The times, granularity and states are ignored here, and one entry of totals comes back.
        /// The platform returns one entry per interval of the granularity within the range.
        /// </summary>
        public IAsyncOperation<IReadOnlyList<NetworkUsage>> GetNetworkUsageAsync(DateTimeOffset startTime, DateTimeOffset endTime, DataUsageGranularity granularity, NetworkUsageStates states)
            => Task.FromResult<IReadOnlyList<NetworkUsage>>(new[] { new NetworkUsage(state.BytesSent ?? Machine(s => s.BytesSent), state.BytesReceived ?? Machine(s => s.BytesReceived)) }).AsAsyncOperation();

        public IAsyncOperation<IReadOnlyList<AttributedNetworkUsage>> GetAttributedNetworkUsageAsync(DateTimeOffset startTime, DateTimeOffset endTime, NetworkUsageStates states)
            => Task.FromResult<IReadOnlyList<AttributedNetworkUsage>>(state.Apps.Select(a => new AttributedNetworkUsage(a)).ToList()).AsAsyncOperation();

        private static ulong Machine(Func<IPInterfaceStatistics, long> count)
            => (ulong)NetworkInterface.GetAllNetworkInterfaces().Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback).Sum(n => count(n.GetIPStatistics()));
    }

    public sealed class WwanConnectionProfileDetails
    {
        internal WwanConnectionProfileDetails(string accessPointName) { AccessPointName = accessPointName; }

        public string AccessPointName { get; }
    }

    public sealed class NetworkUsage
    {
        internal NetworkUsage(ulong sent, ulong received) { BytesSent = sent; BytesReceived = received; }

        public ulong BytesSent { get; }
        public ulong BytesReceived { get; }
    }

    public sealed class AttributedNetworkUsage
    {
        internal AttributedNetworkUsage(AppUsageState app) { AttributionId = app.AttributionId; AttributionName = app.AttributionName; BytesSent = app.BytesSent; BytesReceived = app.BytesReceived; }

        public string AttributionId { get; }
        public string AttributionName { get; }
        public ulong BytesSent { get; }
        public ulong BytesReceived { get; }
    }
}

namespace Windows.Networking
{
    /// <summary>A host name; the machine's own come with the interface they belong to.</summary>
    public sealed class HostName
    {
        public HostName(string hostName) { DisplayName = CanonicalName = hostName; }

        internal HostName(string address, Connectivity.IPInformation information) : this(address) { IPInformation = information; }

        public string DisplayName { get; }
        public string CanonicalName { get; }
        public Connectivity.IPInformation IPInformation { get; }

        public override string ToString() => DisplayName;
    }
}

namespace Windows.Networking.Connectivity
{
    public sealed class IPInformation
    {
        internal IPInformation(NetworkAdapter adapter) { NetworkAdapter = adapter; }

        public NetworkAdapter NetworkAdapter { get; }
    }

    public sealed class NetworkAdapter
    {
        /// <summary>
        /// Every interface other than loopback and Wi-Fi gets 6 here. The platform reports each
        /// adapter's own IANA type.
        /// </summary>
        internal NetworkAdapter(uint ianaInterfaceType) { IanaInterfaceType = ianaInterfaceType; }

        /// <summary>6 for Ethernet, 71 for Wi-Fi, 24 for the loopback.</summary>
        public uint IanaInterfaceType { get; }
    }
}

namespace Windows.Networking.NetworkOperators
{
    public enum NetworkRegistrationState { None, Deregistered, Searching, Home, Roaming, Partner, Denied }

    /// <summary>The stand-in device's modem and SIM (device.json); with no account ids there is no SIM.</summary>
    public sealed class MobileBroadbandModem
    {
        /// <summary>
        /// A modem always comes back here. The platform's GetDefault gives null on a device without
        /// one.
        /// </summary>
        public static MobileBroadbandModem GetDefault() => new MobileBroadbandModem();

        public MobileBroadbandDeviceInformation DeviceInformation { get; } = new MobileBroadbandDeviceInformation(DeviceState.Load().Modem);
    }

    public sealed class MobileBroadbandDeviceInformation
    {
        internal MobileBroadbandDeviceInformation(ModemState modem) { MobileEquipmentId = modem.Imei; SimIccId = modem.AccountIds.Count > 0 ? modem.Iccid : ""; Model = modem.Model; }

        public string MobileEquipmentId { get; }
        public string SimIccId { get; }
        public string Model { get; }
    }

    public sealed class MobileBroadbandAccount
    {
        public static global::System.Collections.Generic.IReadOnlyList<string> AvailableNetworkAccountIds => DeviceState.Load().Modem.AccountIds;

        /// <summary>
        /// The id is ignored here, so every account reads the same modem. On the platform each id
        /// opens its own account.
        /// </summary>
        public static MobileBroadbandAccount CreateFromNetworkAccountId(string networkAccountId) => new MobileBroadbandAccount();

        public MobileBroadbandDeviceInformation CurrentDeviceInformation { get; } = new MobileBroadbandDeviceInformation(DeviceState.Load().Modem);
        public MobileBroadbandNetwork CurrentNetwork { get; } = new MobileBroadbandNetwork(DeviceState.Load().Modem);
    }

    public sealed class MobileBroadbandNetwork
    {
        /// <summary>
        /// Only Home or Roaming comes out here. The platform can also report states such as
        /// Searching or Denied.
        /// </summary>
        internal MobileBroadbandNetwork(ModemState modem) { RegisteredProviderName = modem.Operator; NetworkRegistrationState = modem.Roaming ? NetworkRegistrationState.Roaming : NetworkRegistrationState.Home; }

        public string RegisteredProviderName { get; }
        public NetworkRegistrationState NetworkRegistrationState { get; }
    }
}

namespace Windows.Networking.PushNotifications
{
    public enum PushNotificationType { Toast, Tile, Badge, Raw, TileFlyout }

    /// <summary>A push channel of the stand-in notification service: each new channel has a new URI; nothing is pushed to it here.</summary>
    public static class PushNotificationChannelManager
    {
        public static Windows.Foundation.IAsyncOperation<PushNotificationChannel> CreatePushNotificationChannelForApplicationAsync()
            => global::System.Threading.Tasks.Task.FromResult(new PushNotificationChannel("https://127.0.0.1/wns/?token=" + global::System.Guid.NewGuid().ToString("N"))).AsAsyncOperation();
    }

    public sealed class PushNotificationChannel
    {
        internal PushNotificationChannel(string uri) { Uri = uri; }

        public string Uri { get; }
        /// <summary>
        /// Nothing raises this event here. On the platform it fires as pushes arrive while the app
        /// runs.
        /// </summary>
        public event Windows.Foundation.TypedEventHandler<PushNotificationChannel, PushNotificationReceivedEventArgs> PushNotificationReceived;
    }

    public sealed class PushNotificationReceivedEventArgs
    {
        public bool Cancel { get; set; }
        public PushNotificationType NotificationType { get; set; }
        public RawNotification RawNotification { get; set; }
        public Windows.UI.Notifications.BadgeNotification BadgeNotification { get; set; }
        public Windows.UI.Notifications.TileNotification TileNotification { get; set; }
        public Windows.UI.Notifications.ToastNotification ToastNotification { get; set; }
    }

    /// <summary>The payload of a raw push notification, as the push trigger hands it to its task.</summary>
    public sealed class RawNotification
    {
        public RawNotification(string content) { Content = content; }

        public string Content { get; }
    }
}

namespace Windows.Networking.BackgroundTransfer
{
    public struct BackgroundUploadProgress
    {
        public ulong BytesSent;
        public ulong TotalBytesToSend;
    }

    public sealed class UploadOperation
    {
        /// <summary>
        /// Progress is settable here and never changes by itself. On the platform it is read-only
        /// and follows the transfer.
        /// </summary>
        public BackgroundUploadProgress Progress { get; set; }
    }
}

namespace Windows.Networking.Sockets
{
    /// <summary>How a socket is protected; the agent names this namespace only.</summary>
    public enum SocketProtectionLevel { PlainSocket, Ssl }
}
