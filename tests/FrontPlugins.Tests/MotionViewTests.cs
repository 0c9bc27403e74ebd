/*
 * Tests the order display plug-in in client and server mode over TCP. Start builds the plug-in's
 * configuration by reflection and installs it as the static instance before the session, so the
 * plug-in uses these values. In client mode a listener stands in for the display and each order
 * change arrives on a new connection. In server mode the test connects as a display and reads what
 * the plug-in sends. Text is decoded with code page 1251.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Brarovo.Front.Api.MotionView.MotionView;
using Xunit;

namespace FrontPlugins.Tests
{
    public class MotionViewTests
    {
        /// <summary>
        /// Starts the plug-in with its settings read anew from appSettings (client mode, port 39101);
        /// server mode and another port are set on them as a host configured so would give them.
        /// </summary>
        private static HostSession Start(bool serverMode, int port = 0)
        {
            // The non-public constructor reads the settings anew, after which the mode and port
            // fields are overwritten for server mode only.
            var type = typeof(MotionViewPlugin).Assembly.GetType("Brarovo.Front.Api.MotionView.MotionView.Configuration.MotionViewPluginConfiguration");
            object configuration = Activator.CreateInstance(type, nonPublic: true);
            if (serverMode)
            {
                var mode = type.GetField("pluginMode", BindingFlags.NonPublic | BindingFlags.Instance);
                mode.SetValue(configuration, Enum.Parse(mode.FieldType, "Server"));
                type.GetField("motionViewSocketPort", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(configuration, port);
            }
            // Replacing the static instance before the session is what makes the plug-in see this
            // configuration instead of one made earlier.
            type.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, configuration);
            return new HostSession(typeof(MotionViewPlugin), "");
        }

        [Fact]
        public void ClientModeSendsEachOrderChangeOverANewConnection()
        {
            // The listener starts before the plug-in, so its connections have somewhere to go.
            var display = new TcpListener(IPAddress.Loopback, 39101);
            display.Start();
            using (var s = Start(serverMode: false))
            {
                FrontHost.Program.Run(s.Host, new StringReader("order 5\nitem 5 Борщ 2 300\n"));
                // Creating the order and adding its item are two changes and so two connections:
                // the first carries empty Items, the second the product.
                string first = Read(display.AcceptTcpClient());
                string second = Read(display.AcceptTcpClient());
                Assert.Contains("\"Number\":5", first);
                Assert.Contains("\"Items\":[]", first);
                Assert.Contains("\"Items\":[{", second);
                Assert.Contains("\"ProductName\":\"Борщ\",\"ProductId\"", second);
            }
            display.Stop();
        }

        [Fact]
        public void ServerModeSendsEachOrderChangeToTheConnectedDisplays()
        {
            // A free port keeps the plug-in's server from colliding with other listeners.
            int port = StandInProcess.FreePort();
            using (var s = Start(serverMode: true, port))
            {
                var hostAddresses = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
                // The plug-in is reached on the machine's own address, preferring IPv4, instead of
                // on loopback.
                var address = hostAddresses.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork) ?? hostAddresses[0];
                StandInProcess.WaitForPort(address, port);
                using (var display = new TcpClient(address.ToString(), port))
                {
                    // The pause gives the plug-in time to take the new connection before the order
                    // is created.
                    System.Threading.Thread.Sleep(500);
                    FrontHost.Program.Run(s.Host, new StringReader("order 6\n"));
                    var buffer = new byte[65536];
                    int count = display.GetStream().Read(buffer, 0, buffer.Length);
                    Assert.Contains("\"Number\":6", Encoding.GetEncoding(1251).GetString(buffer, 0, count));
                }
            }
        }

        private static string Read(TcpClient client)
        {
            using (client)
            {
                var text = new MemoryStream();
                // Reading to the end returns only after the plug-in closes its side of the
                // connection.
                client.GetStream().CopyTo(text);
                return Encoding.GetEncoding(1251).GetString(text.ToArray());
            }
        }
    }
}
