// Stand-in for a MotionView order display: it either listens on 127.0.0.1 and prints each message a
// client connection brings (the plug-in in client mode), or connects to the plug-in's server and
// prints what it is sent (server mode). Messages are CP1251 text, one a connection in client mode,
// unframed in server mode.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace MotionViewDisplay
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length >= 2 && args[0] == "listen")
            {
                var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[1]));
                listener.Start();
                Console.WriteLine($"listening on 127.0.0.1:{args[1]}");
                while (true)
                    using (var client = listener.AcceptTcpClient())
                        Console.WriteLine("received: " + Read(client.GetStream()));
            }
            else if (args.Length >= 3 && args[0] == "connect")
            {
                using (var client = new TcpClient(args[1], int.Parse(args[2])))
                {
                    Console.WriteLine($"connected to {args[1]}:{args[2]}");
                    var buffer = new byte[65536];
                    int count;
                    while ((count = client.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                        Console.WriteLine("received: " + Encoding.GetEncoding(1251).GetString(buffer, 0, count));
                }
            }
            else
            {
                Console.Error.WriteLine("usage: mono MotionViewDisplay.exe listen PORT | connect HOST PORT");
            }
        }

        private static string Read(Stream stream)
        {
            var text = new MemoryStream();
            stream.CopyTo(text);
            return Encoding.GetEncoding(1251).GetString(text.ToArray());
        }
    }
}
