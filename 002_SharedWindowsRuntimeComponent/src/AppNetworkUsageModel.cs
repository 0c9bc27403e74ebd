namespace SharedWindowsRuntimeComponent
{
    /// <summary>
    /// Network usage data for one app, identified by AppName.
    /// </summary>
    internal sealed class AppNetworkUsageModel : IAppNetworkUsageModelClass
    {
        internal string AppName { get; set; }
    }
}
