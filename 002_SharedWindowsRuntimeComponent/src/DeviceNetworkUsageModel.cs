using System.Runtime.Serialization;

namespace SharedWindowsRuntimeComponent
{
    /// <summary>
    /// Marked DataContract so it takes part in data contract serialization.
    /// </summary>
    [DataContract]
    internal sealed class DeviceNetworkUsageModel : IDeviceNetworkUsageModelClass
    {        
    }
}
