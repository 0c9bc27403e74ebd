namespace FenneTor{
    /// <summary>
    /// Holds a status string and an IP address as a pair.
    /// </summary>
    internal sealed class DevicePortalStatus
    {
        public string devicePortalStatus { get; set; }
        public string ipAddress { get; set; }
    }
}
