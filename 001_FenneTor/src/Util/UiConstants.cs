/*
 * Holds fixed user-interface strings and one numeric threshold as static read-only properties.
 * Each property returns a literal on every access, and the class keeps no state.
 */
using System;

namespace FenneTor.Util
{
    internal sealed class UiConstants
    {
        public static string UI_YES
        {
            get
            {
                return "YES";
            }
        }

        public static string UI_NO
        {
            get
            {
                return "NO";
            }
        }

        public static string UI_OK
        {
            get
            {
                return "OK";
            }
        }

        public static string UI_FREE_SPACE_TITLE
        {
            get
            {
                return "Free some space from device";
            }
        }

        public static string UI_FREE_SPACE_SUB_TITLE
        {
            get
            {
                return "Atleast 200 MB";
            }
        }

        /// <summary>
        /// The only numeric member: it returns 195 as a double, a threshold value rather than
        /// display text.
        /// </summary>
        public static double UI_FREE_MINIMUM_SPACE_REQUIRED
        {
            get
            {
                return 195;
            }
        }

        /// <summary>
        /// Message text for a successfully downloaded job.
        /// </summary>
        public static String UI_DOWNLOADED_JOB_SUCCESSFULLY
        {
            get
            {
                return "New feedback questions available";
            }
        }
    }
}
