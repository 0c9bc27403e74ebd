/*
 * Holds user and kernel CPU times as raw long counts rather than TimeSpan values.
 */
namespace SharedWindowsRuntimeComponent
{
    public sealed class AppJsonCpuUsageModel : IAppJsonForCPUUsageModelClass
    {
        public long kernelTime { get; set; }
        public long userTime { get; set; }
    }    
}
