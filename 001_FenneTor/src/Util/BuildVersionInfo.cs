namespace FenneTor.Util
{
    /// <summary>
    /// Empty holder; its constructor takes no arguments and sets nothing.
    /// </summary>
    internal sealed class BuildVersionInfo
    {
        public BuildVersionInfo(
        )
        {

        }
    }
}
