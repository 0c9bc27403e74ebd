/*
 * Holds fixed user-facing texts for dialogs and messages, plus the minimum free disk space figure.
 */
namespace FenneTor.Util
{
    public sealed class UIconstants
    {
        public static string UI_DOWNLOADED_JOB_SUCCESSFULLY { get; } = "Downloaded the job successfully!";
        /// <summary>
        /// Matches the 2 GB stated in UI_FREE_SPACE_SUB_TITLE, so changing one means changing the
        /// other.
        /// </summary>
        public static double UI_FREE_MINIMUM_SPACE_REQUIRED { get; } = 2;
        public static string UI_FREE_SPACE_SUB_TITLE { get; } = "At least 2 GB of free disk space is required";
        public static string UI_FREE_SPACE_TITLE { get; } = "Low disk space";
        public static string UI_NO { get; } = "No";
        public static string UI_OK { get; } = "Ok";
        public static string UI_YES { get; } = "Yes";
    }
}
