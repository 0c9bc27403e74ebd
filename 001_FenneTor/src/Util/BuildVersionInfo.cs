namespace FenneTor.Util
{
    /// <summary>
    /// A version in four parts; its constructor takes no arguments and sets nothing.
    /// </summary>
    internal sealed class BuildVersionInfo
    {
        public BuildVersionInfo(
        )
        {

        }

        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
        public int BuildNumber { get; set; }
        public int Revision { get; set; }
    }
}
