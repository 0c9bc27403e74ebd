namespace FenneTor.HPDAContant
{
    public sealed class ImageConstants
    {
        /// <summary>
        /// The info read and unread states use two different images, unlike the error pair below.
        /// </summary>
        public static string INFO_READ
        {
            get
            {
                return "ms-appx:///Assets/Notifications/info_read.png";
            }
        }

        public static string INFO_UNREAD
        {
            get
            {
                return "ms-appx:///Assets/Notifications/info_unread.png";
            }
        }
        /// <summary>
        /// Returns the same image path as ERROR_UNREAD, so read and unread error notifications look
        /// the same.
        /// </summary>
        public static string ERROR_READ
        {
            get
            {
                return "ms-appx:///Assets/Notifications/04_close.png";
            }
        }

        public static string EXPAND_ICON
        {
            get
            {
                return "ms-appx:///Assets/Notifications/05_expand.png";
            }
        }
        public static string ERROR_UNREAD
        {
            get
            {
                return "ms-appx:///Assets/Notifications/04_close.png";
            }
        }
        public static string COLLAPSE_ICON
        {
            get
            {
                return "ms-appx:///Assets/Notifications/05_colapse.png";
            }
        }
        public static string VERTICAL_LINE
        {
            get
            {
                return "ms-appx:///Assets/Notifications/11_line_verical.png";
            }
        }
        public static string HORIZONTAL_LINE
        {
            get
            {
                return "ms-appx:///Assets/Notifications/10_line_horizontal.png";
            }
        }
    }
}
