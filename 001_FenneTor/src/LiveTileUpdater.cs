/*
 * Pushes content to the app's Start tile through one shared instance. Creating that instance
 * clears the tile and turns on the notification queue, so later text updates from
 * GetUpdateTileData are added alongside earlier ones rather than replacing them. GetUpdateTileLogo
 * sends an image-only tile, and ClearUpdateTileData removes all tile content.
 */
using System.Linq;
using Windows.Data.Xml.Dom;
using Windows.UI.Notifications;
using Logger;

namespace FenneTor
{
    public sealed class LiveTileUpdater : IUpdateTileManagerClass
    {
        private static LiveTileUpdater _instance;

        /// <summary>
        /// Creates the instance lazily on the first call, which is also when the tile is cleared
        /// and the queue enabled. Later calls return the same object.
        /// </summary>
        public static LiveTileUpdater Instance()
        {
            if (_instance == null)
            {
                _instance = new LiveTileUpdater();
            }

            return _instance;
        }

        private LiveTileUpdater()
        {
            // Each call gets an updater for this app's tile, so clearing through one and enabling
            // the queue through another act on the same tile.
            TileUpdateManager.CreateTileUpdaterForApplication().Clear();
            TileUpdateManager.CreateTileUpdaterForApplication().EnableNotificationQueue(true);            
        }

        public void GetUpdateTileData(string data)
        {
#region Template
            string txt2XmlContent = @"
                <tile version='3'>
                    <visual branding='nameAndLogo'>
                        <binding template='TileMedium' fallback='TileSquareImage'>                            
                            <text hint-wrap='true' hint-style='captionSubtle'/>
                        </binding>

                        <binding template='TileWide' fallback='TileWideImage'>
                            <text hint-wrap='true' hint-style='captionSubtle'/>
                        </binding>

                        <binding template='TileLarge' >
                            <text hint-wrap='true' hint-style='captionSubtle'/>
                        </binding>
                    </visual>
                 </tile>";
            #endregion
            XmlDocument ToastXmlContent = new XmlDocument();
            ToastXmlContent.LoadXml(txt2XmlContent);

            // The //text query matches the text element in all three bindings. Each starts empty,
            // so every tile size shows the same data.
            foreach (var toastLabel in ToastXmlContent.SelectNodes("//text").OfType<XmlElement>())
            {
                if (toastLabel.InnerText.Length == 0)
                {
                    // Setting InnerText stores data as text, so a character such as < appears
                    // literally rather than being parsed as markup.
                    toastLabel.InnerText = data;
                }
            }
            var notification = new TileNotification(ToastXmlContent);
            TileUpdateManager.CreateTileUpdaterForApplication().Update(notification);
        }

        public void GetUpdateTileLogo()
        {
            // One binding per tile size, each showing a packaged logo image. The fallback names an
            // older template to use when the first is not recognised.
            string tileContent =
                "<tile version='3'>" +
                    "<visual version='3'>" +
                        "<binding template='TileSquare71x71Image'>" +
                            "<image id='1' src='Assets/Square71x71Logo.png' alt='App data'/>" +
                        "</binding>" +
                        "<binding template='TileSquare150x150Image' fallback='TileSquareImage'>" +
                            "<image id='1' src='Assets/Square150x150Logo.png' alt='App data'/>" +
                        "</binding>" +
                        "<binding template='TileWide310x150Image' fallback='TileWideImage'>" +
                            "<image id='1' src='Assets/Wide310x150Logo.png' alt='App data'/>" +
                        "</binding>" +
                        "<binding template='TileSquare310x310Image'>" +
                            "<image id='1' src='Assets/Square310x310Logo.png' alt='App data'/>" +
                        "</binding>" +
                    "</visual>" +
                "</tile>";

            XmlDocument toastXmlContent = new XmlDocument();
            toastXmlContent.LoadXml(tileContent);
            var notification = new TileNotification(toastXmlContent);
            TileUpdateManager.CreateTileUpdaterForApplication().Update(notification);
        }

        public void ClearUpdateTileData()
        {            
            // Removes every notification from the tile, including queued ones.
            TileUpdateManager.CreateTileUpdaterForApplication().Clear();            
        }
    }
}
