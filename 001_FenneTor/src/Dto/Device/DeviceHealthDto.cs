using System.Runtime.Serialization;

namespace FenneTor.Dto.Device
{
    /// <summary>
    /// Serialisable device health DTO with no members of its own.
    /// </summary>
    [DataContract]
    internal sealed class DeviceHealthDto : IDeviceHealthDtoClass
    {
    }

}
