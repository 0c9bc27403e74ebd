namespace SharedWindowsRuntimeComponent
{
    /// <summary>
    /// Model type for per-app CPU usage in JSON form.
    /// </summary>
    internal sealed class AppJsonCpuUsageModel : IAppJsonForCPUUsageModelClass
    {        
    }    
}
