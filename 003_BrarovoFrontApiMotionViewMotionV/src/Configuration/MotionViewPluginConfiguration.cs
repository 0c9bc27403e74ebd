/*
 * Reads the MotionView socket address, port and plugin mode from the application settings once, in
 * the private constructor run by the static singleton, and exposes them read-only through
 * Instance.
 */
using System.Configuration;
using System.Net;

namespace Brarovo.Front.Api.MotionView.MotionView.Configuration
{
    internal enum MotionViewPluginMode
    {
        Client,
        Server
    }

    internal class MotionViewPluginConfiguration
    {
        private static readonly MotionViewPluginConfiguration instance = new MotionViewPluginConfiguration();

        private MotionViewPluginConfiguration()
        {
            // A missing or malformed address or port makes the parse throw when the class is first
            // used, and every later use of Instance fails too.
            motionViewSocketAddress = IPAddress.Parse(ConfigurationManager.AppSettings["MotionViewSocketAddress"]);

            motionViewSocketPort = int.Parse(ConfigurationManager.AppSettings["MotionViewSocketPort"]);
            // The match ignores case under the current culture; any other value, or none, leaves
            // pluginMode at its default, Client.
            var settingValue = ConfigurationManager.AppSettings["PluginMode"];
            if (string.Equals(settingValue, "client", System.StringComparison.CurrentCultureIgnoreCase))
            {
                pluginMode = MotionViewPluginMode.Client;
            }
            else if (string.Equals(settingValue, "server", System.StringComparison.CurrentCultureIgnoreCase))
            {
                pluginMode = MotionViewPluginMode.Server;
            }
        }

        public static MotionViewPluginConfiguration Instance => instance;

        private int motionViewSocketPort;

        public int MotionViewSocketPort => motionViewSocketPort;

        private IPAddress motionViewSocketAddress;

        public IPAddress MotionViewSocketAddress => motionViewSocketAddress;

        private MotionViewPluginMode pluginMode;

        public MotionViewPluginMode PluginMode => pluginMode;

    }
}
