namespace FenneTor{
    /// <summary>
    /// Holds a single IP address string.
    /// </summary>
    internal sealed class HostInformation
    {
        public string ipAddress { get; set; }
    }
}
