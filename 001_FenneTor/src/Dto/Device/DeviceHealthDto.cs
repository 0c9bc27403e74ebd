/*
 * Data contract holding device health figures for serialisation. Each of the six members is a
 * string marked DataMember, so counts and percentages travel as text.
 */
using System.Runtime.Serialization;

namespace FenneTor.Dto.Device
{
    /// <summary>
    /// Serialisable device health DTO.
    /// </summary>
    [DataContract]
    internal sealed class DeviceHealthDto : IDeviceHealthDtoClass
    {
        [DataMember]
        public string deviceRebootCount { get; set; }
        [DataMember]
        public string applicationCrashCount { get; set; }
        [DataMember]
        public string bugReportedCount { get; set; }
        [DataMember]
        public string batteryLifeTime { get; set; }
        [DataMember]
        public string externalFreeMemoryPercentage { get; set; }
        [DataMember]
        public string internalFreeMemoryPercentage { get; set; }
    }

}
