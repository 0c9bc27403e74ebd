/*
 * Request bodies for three server routes: an event batch, a device sync and a device registration.
 * EventRequestClass carries a list of EventDataRequestClass beside a device key, and
 * DeviceSyncDtoClass nests one DeviceInfoDtoClass. Apart from the event id, the key and the nested
 * members, every field is a string, so counts, flags, coordinates and times are passed as text.
 */
using System.Collections.Generic;

namespace FenneTor.Dto
{
    /// <summary>One event as the server takes it (the fields of a stored event, its log URL as logFile).</summary>
    public sealed class EventDataRequestClass
    {
        /// <summary>
        /// An int, matching Events.id, so a stored event's key can be copied across unchanged.
        /// </summary>
        public int id { get; set; }
        public string eventName { get; set; }
        public string eventData { get; set; }
        public string timeStamp { get; set; }
        public string packageName { get; set; }
        public string pid { get; set; }
        public string eventType { get; set; }
        /// <summary>
        /// Takes a stored event's logUrl; the names differ, so a copy that matches fields by name
        /// would skip it.
        /// </summary>
        public string logFile { get; set; }
        public string message { get; set; }
        /// <summary>
        /// appVersion, swBuildVersion and osVersion share their names with fields of the sync and
        /// registration bodies.
        /// </summary>
        public string appVersion { get; set; }
        public string swBuildVersion { get; set; }
        public string osVersion { get; set; }
    }

    /// <summary>The body of the events route.</summary>
    public sealed class EventRequestClass
    {
        /// <summary>
        /// Typed object, like JobResponse.deviceAuthKey, so any value can be assigned to it.
        /// </summary>
        public object deviceAuthKey { get; set; }
        public List<EventDataRequestClass> data { get; set; }
    }

    /// <summary>What the device sync sends of the device itself.</summary>
    public sealed class DeviceInfoDtoClass
    {
        public string deviceSerialNo { get; set; }
        public string deviceModel { get; set; }
        public string lastSyncTime { get; set; }
        public string ipAddress { get; set; }
        public string imei { get; set; }
        public string wifiMacAddress { get; set; }
        public string bluetoothAddress { get; set; }
        public string iccid { get; set; }
        public string simOperator { get; set; }
        /// <summary>
        /// A string, not a bool, like gpsStatus and bluetoothStatus below.
        /// </summary>
        public string isRoaming { get; set; }
        public string configuredAccounts { get; set; }
        public string upTime { get; set; }
        public string manufacturer { get; set; }
        public string eliteX3SerialNumber { get; set; }
        public string locationTime { get; set; }
        public string locationAccuracy { get; set; }
        public string longitude { get; set; }
        public string latitude { get; set; }
        public string altitude { get; set; }
        public string locationTitle { get; set; }
        public string internalStorage { get; set; }
        public string internalStorageFree { get; set; }
        public string externalStorage { get; set; }
        public string externalStorageFree { get; set; }
        public string gpsStatus { get; set; }
        public string bluetoothStatus { get; set; }
    }

    /// <summary>The body of the device sync route.</summary>
    public sealed class DeviceSyncDtoClass
    {
        /// <summary>
        /// This and the next six fields match DeviceRegistrationDtoClass's first seven in name and
        /// type.
        /// </summary>
        public string deviceSerialNo { get; set; }
        public string deviceModel { get; set; }
        public string swBuildVersion { get; set; }
        public string hwBuildVersion { get; set; }
        public string appVersion { get; set; }
        public string deviceRegistrationId { get; set; }
        public string osVersion { get; set; }
        public string devicePortalStatus { get; set; }
        /// <summary>
        /// The only nested object; its deviceSerialNo and deviceModel repeat the two fields of the
        /// same names above.
        /// </summary>
        public DeviceInfoDtoClass deviceInfo { get; set; }
    }

    /// <summary>The body of the device registration route.</summary>
    public sealed class DeviceRegistrationDtoClass
    {
        public string deviceSerialNo { get; set; }
        public string deviceModel { get; set; }
        public string swBuildVersion { get; set; }
        public string hwBuildVersion { get; set; }
        public string appVersion { get; set; }
        public string deviceRegistrationId { get; set; }
        public string osVersion { get; set; }
        /// <summary>
        /// The one field registration has that sync lacks; sync has devicePortalStatus and
        /// deviceInfo instead.
        /// </summary>
        public string platform { get; set; }
    }
}
