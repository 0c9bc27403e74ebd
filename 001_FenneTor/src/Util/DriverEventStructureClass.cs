namespace Common
{
    /// <summary>One event as a driver writes it into the OEM JSON folder.</summary>
    public sealed class DriverEventStructureClass
    {
        public string EventName { get; set; }
        public string EventData { get; set; }
        public string Timestamp { get; set; }
        public string PackageName { get; set; }
        public string Message { get; set; }
        public string AppVersion { get; set; }
    }
}
