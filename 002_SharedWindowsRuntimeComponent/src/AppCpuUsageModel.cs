/*
 * Holds a process's CPU time, split into user and kernel parts as TimeSpan values.
 */
namespace SharedWindowsRuntimeComponent
{
    public sealed class AppCpuUsageModel : IAppCPUUsageModelClass
    {
        public System.TimeSpan UserTime { get; set; }
        public System.TimeSpan KernelTime { get; set; }
    }
}
