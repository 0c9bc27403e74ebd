/*
 * Describes a device's traffic for one provider and connection type; the DataContract and
 * DataMember attributes make all four properties serializable by data-contract serializers.
 */
using System.Runtime.Serialization;

namespace SharedWindowsRuntimeComponent
{
    [DataContract]
    public sealed class DeviceNetworkUsageModel : IDeviceNetworkUsageModelClass
    {
        [DataMember]
        public string provider { get; set; }
        [DataMember]
        public string connectionType { get; set; }
        [DataMember]
        public long sentBytes { get; set; }
        [DataMember]
        public long receivedBytes { get; set; }
    }
}
