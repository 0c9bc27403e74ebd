/*
 * Holds one app's sent and received byte counts for a single connection type.
 */
namespace SharedWindowsRuntimeComponent
{
    public sealed class AppNetworkUsageModel : IAppNetworkUsageModelClass
    {
        /// <summary>
        /// Internal, so only code in this assembly can read or set it.
        /// </summary>
        internal string AppName { get; set; }
        public string connectionType { get; set; }
        public long receivedBytes { get; set; }
        public long sentBytes { get; set; }
    }
}
