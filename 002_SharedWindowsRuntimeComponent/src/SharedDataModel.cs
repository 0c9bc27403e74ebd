/*
 * Describes one recorded event; AppUsageTracker sets only the package, event name and event data,
 * and leaves the other fields null.
 */
namespace SharedWindowsRuntimeComponent
{
    public sealed class SharedDataModel : ISharedDataModelClass
    {
        public string PackageName { get; set; }
        public string EventName { get; set; }
        public string EventData { get; set; }
        public string ProcessId { get; set; }
        public string EventType { get; set; }
        public string LogUrl { get; set; }
        public string Message { get; set; }
    }
}
