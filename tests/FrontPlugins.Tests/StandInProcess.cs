using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace FrontPlugins.Tests
{
    /// <summary>A program of the tree (a stand-in, or the example host) run as its own process.</summary>
    public sealed class StandInProcess : IDisposable
    {
        public static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);

        public StandInProcess(string program, string arguments, IDictionary<string, string> environment = null)
        {
            var start = new ProcessStartInfo(program, arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = Root,
            };
            foreach (var pair in environment ?? new Dictionary<string, string>())
                start.EnvironmentVariables[pair.Key] = pair.Value;
            Process = Process.Start(start);
            Process.ErrorDataReceived += (sender, e) => { };
            Process.BeginErrorReadLine();
        }

        public Process Process { get; }

        public static string Path(string relative) => System.IO.Path.Combine(Root, relative);

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Waits until something accepts connections on the port.</summary>
        public static void WaitForPort(IPAddress address, int port)
        {
            for (int i = 0; i < 200; i++)
            {
                try
                {
                    using (new TcpClient(address.ToString(), port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException($"nothing listens on {address}:{port}");
        }

        /// <summary>Starts a stand-in server of stubs/ (net10.0) on 127.0.0.1 and waits until it listens.</summary>
        public static StandInProcess Server(string name, int port, string arguments = "")
        {
            var probe = new TcpListener(IPAddress.Loopback, port);
            probe.Start(); // fails while another program holds the port
            probe.Stop();
            var server = new StandInProcess("dotnet", $"stubs/{name}/bin/Debug/net10.0/{name}.dll --port {port} {arguments}");
            WaitForPort(IPAddress.Loopback, port);
            return server;
        }

        /// <summary>What the stand-in printed until it was stopped.</summary>
        public string StopAndRead()
        {
            Stop();
            return Process.StandardOutput.ReadToEnd();
        }

        /// <summary>Runs a program to its end (two minutes at most) with the given input and returns its standard output.</summary>
        public static string Run(string program, string arguments, string input, IDictionary<string, string> environment = null)
        {
            using (var process = new StandInProcess(program, arguments, environment))
            {
                process.Process.StandardInput.Write(input);
                process.Process.StandardInput.Close();
                var output = process.Process.StandardOutput.ReadToEndAsync();
                if (!process.Process.WaitForExit(120000))
                    process.Process.Kill(); // a program that hangs fails its test with what it printed
                return output.Result;
            }
        }

        private static string FindRoot(string directory)
            => File.Exists(System.IO.Path.Combine(directory, "All.sln")) ? directory : FindRoot(Directory.GetParent(directory).FullName);

        private void Stop()
        {
            if (!Process.HasExited)
                Process.Kill();
            Process.WaitForExit();
        }

        public void Dispose()
        {
            Stop();
            Process.Dispose();
        }
    }
}
