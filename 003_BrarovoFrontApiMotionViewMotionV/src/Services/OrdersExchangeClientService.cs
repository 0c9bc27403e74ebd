/*
 * Sends each order change as JSON to the configured address and port, opening a fresh TCP
 * connection for each message and closing it after the bytes are sent.
 */
using System.Net.Sockets;
using Newtonsoft.Json;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.MotionView.MotionView.Data;

namespace Brarovo.Front.Api.MotionView.MotionView.Services
{
    internal class OrdersExchangeClientService
    {

        public void SendUpdate(IOrder order)
        {
            SendMessage(JsonConvert.SerializeObject(new OrderMessage(order)));
        }

        private static void SendMessage(string message)
        {
            PluginContext.Log.InfoFormat("sending message {0} to {1}:{2}", message,
                Configuration.MotionViewPluginConfiguration.Instance.MotionViewSocketAddress,
                Configuration.MotionViewPluginConfiguration.Instance.MotionViewSocketPort);
            // Connection or send errors throw out of here and are logged by the plugin's order
            // handler.
            using (var client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                client.Connect(Configuration.MotionViewPluginConfiguration.Instance.MotionViewSocketAddress,
                    Configuration.MotionViewPluginConfiguration.Instance.MotionViewSocketPort);
                // The text is encoded with code page 1251 before sending.
                client.Send(System.Text.Encoding.GetEncoding(1251).GetBytes(message));
            }
        }
    }
}
