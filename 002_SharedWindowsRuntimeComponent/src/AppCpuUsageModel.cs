namespace SharedWindowsRuntimeComponent
{
    /// <summary>
    /// Model type for per-app CPU usage data.
    /// </summary>
    internal sealed class AppCpuUsageModel : IAppCPUUsageModelClass
    {
    }
}
