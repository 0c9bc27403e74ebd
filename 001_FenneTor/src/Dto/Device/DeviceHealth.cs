namespace FenneTor.Dto.Device
{
    /// <summary>
    /// Device health type with no members of its own.
    /// </summary>
    internal sealed class DeviceHealth : IDeviceHealthClass
    {
    }
}
