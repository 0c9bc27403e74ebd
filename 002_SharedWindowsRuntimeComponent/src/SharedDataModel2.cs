namespace SharedWindowsRuntimeComponent
{
    /// <summary>
    /// Payload type that AppUsageTracker passes to SharedDataRecorder for launch and usage events.
    /// </summary>
    internal sealed class SharedDataModel2 : ISharedDataModelClass
    {
    }
}
