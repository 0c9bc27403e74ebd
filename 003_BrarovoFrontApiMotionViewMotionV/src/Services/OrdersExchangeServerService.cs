/*
 * Runs a TCP listener that collects accepted client sockets and pushes each order update as JSON
 * to all of them. StartListening blocks on its own task and adds each accepted socket to the
 * shared list under mutex. SendUpdate takes the same lock to walk the list, so accepting and
 * sending never touch it at once. Stop closes the listening socket to end the accept loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.MotionView.MotionView.Configuration;
using Brarovo.Front.Api.MotionView.MotionView.Data;

namespace Brarovo.Front.Api.MotionView.MotionView.Services
{
    public class OrdersExchangeServerService
    {
        readonly object mutex = new object();
        readonly IList<Socket> clients = new List<Socket>();
        Socket server;

        /// <summary>Closes the listening socket, which ends StartListening.</summary>
        public void Stop() => server?.Close();

        public void SendUpdate(IOrder order)
        {
            var orderMessage = new OrderMessage(order);
            lock (mutex)
            {
                SendUpdateInternal(orderMessage);
            }
        }

        private void SendUpdateInternal(OrderMessage orderMessage)
        {
            // Failed sockets are collected and removed after the loop, because removing from
            // clients while enumerating it would throw.
            var disconnectedClients = new List<Socket>();
            foreach (Socket client in clients)
            {
                try
                {
                    var str = JsonConvert.SerializeObject(orderMessage);
                    PluginContext.Log.InfoFormat("sending message {0}", str);
                    client.Send(System.Text.Encoding.GetEncoding(1251).GetBytes(str));
                }
                catch
                {
                    disconnectedClients.Add(client);
                }
            }

            foreach (var disconnectedClient in disconnectedClients)
            {
                // A socket whose send failed is dropped only if it also looks closed; otherwise it
                // stays and is tried again on the next update.
                if (!IsConnected(disconnectedClient))
                {
                    PluginContext.Log.Info("remove disconnected socket");
                    clients.Remove(disconnectedClient);
                    disconnectedClient.Close();
                }
            }
        }

        private static bool IsConnected(Socket socket)
        {
            try
            {
                // Poll reports readable both when data is waiting and when the peer has closed;
                // readable with zero bytes available means closed, so that case returns false.
                return !(socket.Poll(1, SelectMode.SelectRead) && socket.Available == 0);
            }
            catch (SocketException) { return false; }
        }

        public void StartListening()
        {
            var hostAddresses = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
            // Binds to the first IPv4 address of this host, or else the first address of any
            // family, on the configured port.
            var serverIpEndPoint = new IPEndPoint(
                hostAddresses.FirstOrDefault(address => address.AddressFamily == AddressFamily.InterNetwork) ?? hostAddresses[0],
                MotionViewPluginConfiguration.Instance.MotionViewSocketPort);
            // The field is set so that Stop can close this socket from another thread.
            var server = this.server = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            try
            {
                PluginContext.Log.InfoFormat("Open socket server at port {0}, Ip: {1}", serverIpEndPoint.Port,
                    serverIpEndPoint.Address);
                server.Bind(serverIpEndPoint);
                server.Listen(10);

                while (true)
                {
                    var client = server.Accept();
                    lock (mutex)
                    {
                        clients.Add(client);
                    }
                }
            }
            catch (Exception e)
            {
                PluginContext.Log.Error(e.ToString());
            }
            finally
            {
                server.Close();
            }

        }
    }
}
