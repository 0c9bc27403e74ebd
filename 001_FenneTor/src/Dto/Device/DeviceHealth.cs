namespace FenneTor.Dto.Device
{
    /// <summary>
    /// The device health the server is sent.
    /// </summary>
    internal sealed class DeviceHealth : IDeviceHealthClass
    {
        public DeviceHealthDto HealthData { get; set; }
    }
}
